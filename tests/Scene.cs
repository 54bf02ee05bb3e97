using System;
using StandIn;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene {
	public static GameObject Make (string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	public static GameObject Box (string name, float x, float y, float z, float sx, float sy, float sz, string tag = "Untagged") {
		GameObject o = Make(name, x, y, z, tag);
		o.transform.localScale = new Vector3(sx, sy, sz);
		o.AddComponent<Collider>();
		return o;
	}

	// A text with its renderer, as menu entries and labels are.
	public static GameObject Text (string name) {
		GameObject o = Make(name);
		o.AddComponent<TextMesh>();
		o.AddComponent<Renderer>();
		o.AddComponent<Collider>();
		return o;
	}

	public static AudioClip Clip () {
		return new AudioClip("clip", 1);
	}

	// Builds one scene as scene 0 and loads it, with empty scenes up to index `at` before it
	// when the scene must stand at that build index.
	public static void Load (Action build, int at = 0) {
		(string, Action)[] scenes = new (string, Action)[at + 1];
		for (int i = 0; i < at; i++)
			scenes[i] = ("Scene" + i, () => { });
		scenes[at] = ("Scene" + at, build);
		Host.Build(scenes);
		Host.Load(at);
	}
}
