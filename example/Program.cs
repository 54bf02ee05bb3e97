// The host's part of the game, as Unity's player would do it: the build list, the scenes built in
// code (blank placeholders for art and sound), the menu loaded first, and the player's input typed
// one command a line. After each command it prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using StandIn;
using UnityEngine;

public static class Game {
	/// <summary>
	/// Build order, with index 0 the menu, loaded first. Show names the current scene by indexing
	/// this array with Application.loadedLevel. Timer stores times under loadedLevel - 1, so
	/// Level_1 at index 2 saves as Level_1_time, and Level_Training saves as Level_0_time.
	/// </summary>
	static readonly string[] scenes = { "Menu", "Level_Training", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "Level_6", "Level_7", "Level_8" };

	public static void Main () {
		// Every scene but Menu gets the same Level builder, so all levels share one layout. The
		// cast to Action gives the conditional one type for both method groups.
		Host.Build(Array.ConvertAll(scenes, name => (name, name == "Menu" ? (Action)Menu : Level)));
		Application.LoadLevel(0);
		// One frame runs before the first print, so the menu's scripts have had Start, Update and
		// OnGUI, and Show sees their texts and buttons.
		Host.Frame();
		Show();
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) {
			// The line splits into at most two parts: the command, and the rest as typed. "point
			// Ball 3" keeps "Ball 3" whole, and "hold w a" keeps "w a" for a second split on
			// spaces.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? words[1] : "";
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			// Host.Find gives the first object of that name, inactive ones included; an unknown
			// name falls to the message below. A wait parses its number with the invariant
			// culture, and Run then advances round(seconds / deltaTime) frames.
			if (words[0] == "point" && Host.Find(rest))
				Host.Point(Host.Find(rest));
			else if (words[0] == "click")
				Host.Click();
			else if (words[0] == "gui")
				Host.ClickGui(rest);
			else if (words[0] == "hold")
				Host.Hold(rest.Split(' '));
			else if (words[0] == "release")
				Host.Release(rest.Split(' '));
			else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Host.Run(seconds);
			else {
				Console.WriteLine(words[0] == "point" ? "No object named " + rest : "Unknown command: " + line);
				// A rejected command runs no frame and prints no scene, so no game time passes.
				continue;
			}
			Host.Frame();
			Show();
		}
	}

	static void Show () {
		List<string> seen = new List<string>();
		foreach (GameObject o in Host.Objects()) {
			TextMesh mesh = o.GetComponent<TextMesh>();
			GUIText text = o.GetComponent<GUIText>();
			// TextMesh wins over GUIText, and line breaks are flattened so each scene prints on
			// one output line.
			string shown = (mesh ? mesh.text : text ? text.text : "").Replace("\n", " ");
			// Text equal to the object's name prints once, so Play shows as Play, while Text("1",
			// "-") shows as 1=-.
			if (shown.Trim() != "")
				seen.Add(shown == o.name ? shown : o.name + "=" + shown);
		}
		// Only string contents of the last frame's GUI calls are listed, as [label].
		foreach ((Rect rect, object content) in Host.Gui)
			if (content is string button)
				seen.Add("[" + button + "]");
		// MakePrefab took the prefab balls out of the scene's object list, so only a marble placed
		// in the level is found.
		GameObject marble = GameObject.FindWithTag("Player");
		if (marble)
			seen.Add("marble at " + marble.transform.position);
		Console.WriteLine(scenes[Application.loadedLevel] + ": " + string.Join(" | ", seen));
	}

	public static GameObject Make (string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Box (string name, float x, float y, float z, float sx, float sy, float sz, string tag = "Untagged", bool trigger = false) {
		GameObject o = Make(name, x, y, z, tag);
		o.transform.localScale = new Vector3(sx, sy, sz);
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	// Menu texts stand where the mouse points, away from the marble's way.
	static GameObject Text (string name, string text = null) {
		GameObject o = Box(name, 0, 50, 0, 1, 1, 1);
		o.AddComponent<TextMesh>().text = text ?? name;
		o.AddComponent<Renderer>();
		return o;
	}

	static AudioClip Clip (string name) {
		return new AudioClip(name, 0.5f);
	}

	// The marble prefab: the ball with its camera, message and charge texts, and its explosion and
	// death camera prefabs.
	public static GameObject Marble (string name) {
		GameObject ball = Box(name, 0, 0, 0, 1, 1, 1, "Player");
		ball.AddComponent<Rigidbody>();
		Marble_Phisics marble = ball.AddComponent<Marble_Phisics>();
		// Children are made at world positions and parented afterwards. The parent setter keeps
		// world position, so the camera stays at (0, 2, -6) relative to the ball at the origin.
		marble.mainCamera = Make("Camera", 0, 2, -6, "MainCamera");
		marble.mainCamera.AddComponent<Camera>();
		marble.messages = Make("Messages");
		marble.messages.AddComponent<GUIText>();
		marble.blastGUI = Make("Charge").AddComponent<GUIText>();
		marble.blastGUI_blast = Make("Blast").AddComponent<GUIText>();
		marble.blastGUI_blast.text = "BLAST";
		foreach (GameObject child in new[] { marble.mainCamera, marble.messages, marble.blastGUI.gameObject, marble.blastGUI_blast.gameObject })
			child.transform.parent = ball.transform;
		// The explosion and the death camera are not children of the ball but prefabs of their
		// own. Instantiate only remaps references inside the copied hierarchy, so a cloned
		// marble's fields still point at these prefabs.
		marble.explosion = Box("Explosion", 0, 0, 0, 3, 3, 3, trigger: true);
		marble.explosion.AddComponent<Blast>();
		marble.explosion.AddComponent<ParticleEmitter>();
		marble.explosion.AddComponent<StopEmittingAfterDelay>();
		marble.deathCamera = Make("Death camera");
		marble.deathCamera.AddComponent<Camera>();
		marble.deathCamera.AddComponent<Instantiated_Camera>();
		(marble.bounceSound, marble.jumpSound, marble.blastAudio, marble.pickuPickupAudio, marble.die) = (Clip("bounce"), Clip("jump"), Clip("blast"), Clip("pickup"), Clip("die"));
		// MakePrefab takes each of these, with its children, out of the scene, so none wakes,
		// shows in Show or is found by tag.
		foreach (GameObject prefab in new[] { ball, marble.explosion, marble.deathCamera })
			Host.MakePrefab(prefab);
		return ball;
	}

	static void Menu () {
		// The controller is made only when no object of that name exists. A MainController that
		// survived a load is therefore not made twice, and neither are its five marble prefabs.
		if (!Host.Find("MainController")) {
			MainController main = Make("MainController").AddComponent<MainController>();
			(main.marble, main.marble2, main.marble3, main.marble4, main.marble5) = (Marble("Original"), Marble("Lines"), Marble("15 Ball"), Marble("8 Ball"), Marble("Light"));
		}
		OnMouseClicking play = Text("Play").AddComponent<OnMouseClicking>();
		(play.level, play.textColor, play.textColor2) = (true, Color.yellow, Color.white);
		for (int n = 1; n <= 5; n++) {
			GameObject preview = Make("Preview " + n);
			preview.AddComponent<Renderer>();
			BallSelect ball = Text("Ball " + n).AddComponent<BallSelect>();
			// Ball n is chosen once the stored level amount reaches n + 1; the first from the start.
			(ball.number, ball.levelBecomeActive, ball.ballImage, ball.textColor, ball.textColor2) = (n, n - 3, preview, Color.yellow, Color.white);
		}
		Text("Current ball").AddComponent<CurrentBall>();
		// These MenuItem texts are named 0 to 2. The three time texts below are also named 1, so
		// finding or pointing at 1 gets the MenuItem, which is made first.
		for (int n = 0; n <= 2; n++)
			Text(n.ToString()).AddComponent<MenuItem>().textColor = Color.yellow;
		Text("1", "-").AddComponent<GetTime>();
		Text("1", "-").AddComponent<GetLastTime>();
		Text("1", "-").AddComponent<GetRating>();
		Text("Quality").AddComponent<CurrentQuality>();
		Make("Lock").AddComponent<LockMouse>();
		Make("Cursor").AddComponent<DifrentCursor>().cursorImage = new Texture2D(16, 16);
		Make("Network").AddComponent<network>();
	}

	// Every level: holding w rolls the marble from the start through the pickup and the checkpoint
	// into the finish, whose gravity well waits at the hole beyond it.
	static void Level () {
		// A unit box scaled to 10 by 80 and centred on z 30 spans z -10 to 70. That covers the
		// start, the pickup at 10, the checkpoint at 20 and the finish at 45.
		Box("Floor", 0, -1, 30, 10, 1, 80);
		Make("Start", tag: "Start");
		Make("StartPoint", tag: "StartPoint");
		Make("RespawnPoint", 0, 0, 20, "RespawnPoint");
		Make("AmbientSound", tag: "AmbientSound").AddComponent<AudioSource>().volume = 0;
		Make("Timer").AddComponent<Timer>();
		Make("Level info").AddComponent<GUIText>().gameObject.AddComponent<LevelInfo>().beginner = true;
		Box("Pickup", 0, 0, 10, 1, 1, 1, "Pickup", true);
		GameObject checkpoint = Box("Checkpoint", 0, 0, 20, 4, 4, 1, "Checkpoint", true), circle = Make("Checkpoint circle", 0, 0, 20);
		checkpoint.AddComponent<Checkpoint>().circle = circle;
		circle.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
		Text("Menu").AddComponent<GoToMenu>().textColor = Color.yellow;
		GameObject finish = Box("Finish", 0, 0, 45, 4, 4, 1, "Finish", true), well = Make("Gravity well", 0, 0, 48);
		Finish script = finish.AddComponent<Finish>();
		(script.grav, script.finish) = (well, Clip("finish"));
		well.AddComponent<Grav>();
		// The well is deactivated during the build, so Host.Load skips it when waking the new
		// objects. Grav gets no Awake or OnEnable until something activates the well.
		well.SetActiveRecursively(false);
	}
}
