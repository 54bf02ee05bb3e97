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

	public static AudioClip Clip (string name = "clip") {
		return new AudioClip(name, 1);
	}

	public static bool Plays (GameObject o, string clip) {
		return o.components.Exists(c => c is AudioSource s && s.clip && s.clip.name == clip && s.isPlaying);
	}

	// The marble as its prefab holds it: camera, texts, explosion and death camera; with the
	// level's ambient sound that it fades.
	public static Marble_Phisics Marble (float x = 0, float y = 0, float z = 0) {
		Make("Ambient", tag: "AmbientSound").AddComponent<AudioSource>();
		GameObject ball = Box("Marble", x, y, z, 1, 1, 1, "Player");
		ball.AddComponent<Rigidbody>();
		Marble_Phisics marble = ball.AddComponent<Marble_Phisics>();
		marble.mainCamera = Make("Camera", x, y + 2, z - 6, "MainCamera");
		marble.mainCamera.AddComponent<Camera>();
		marble.messages = Make("Messages");
		marble.messages.AddComponent<GUIText>();
		marble.blastGUI = Make("Charge").AddComponent<GUIText>();
		marble.blastGUI_blast = Make("Blast").AddComponent<GUIText>();
		foreach (GameObject child in new[] { marble.mainCamera, marble.messages, marble.blastGUI.gameObject, marble.blastGUI_blast.gameObject })
			child.transform.parent = ball.transform;
		Host.MakePrefab(marble.explosion = Make("Explosion"));
		Host.MakePrefab(marble.deathCamera = Make("Death camera"));
		marble.deathCamera.AddComponent<Camera>();
		marble.deathCamera.AddComponent<Instantiated_Camera>();
		(marble.jumpSound, marble.blastAudio, marble.pickuPickupAudio, marble.die, marble.rollAudio) = (Clip("jump"), Clip("blast"), Clip("pickup"), Clip("die"), Clip("roll"));
		return marble;
	}

	// The game's build list: the menu, then Level_Training and Level_1 to Level_8 from one builder.
	public static void Game (Action menu, Action level) {
		(string, Action)[] scenes = new (string, Action)[10];
		scenes[0] = ("Menu", menu);
		scenes[1] = ("Level_Training", level);
		for (int i = 2; i < 10; i++)
			scenes[i] = ("Level_" + (i - 1), level);
		Host.Build(scenes);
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
