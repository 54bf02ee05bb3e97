using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Each entry gets this as its textColor, so matching it proves the pointer-enter path ran.
	/// </summary>
	static readonly Color Hover = new Color(1, 0.5f, 0, 1);

	[Fact]
	public void Job1_MenuButtonsSwapPanelsOrStartTheGame () {
		Scene.Game(() => {
			GameObject panel = Scene.Make("Main panel"), options = Scene.Make("Options panel");
			// Both entries share the same two panels, and only "Play" sets level. "Options"
			// therefore swaps the panels, while "Play" starts a load.
			foreach (string name in new[] { "Options", "Play" }) {
				OnMouseClicking button = Scene.Text(name).AddComponent<OnMouseClicking>();
				(button.textColor, button.textColor2, button.turnOff, button.turnOn) = (Hover, Color.white, panel, options);
				(button.enterAudio, button.clickAudio, button.level) = (Scene.Clip("enter"), Scene.Clip("click"), name == "Play");
			}
			// The options panel starts hidden, so the click must show it and hide the main panel.
			options.SetActiveRecursively(false);
		}, () => { });
		Host.Load(0);
		Host.Frame();
		GameObject entry = Host.Find("Options");
		Host.Point(entry);
		Assert.Equal(Hover, entry.GetComponent<Renderer>().material.color);
		Assert.True(Scene.Plays(entry, "enter"));
		Host.Click();
		Assert.True(Scene.Plays(entry, "click"));
		Assert.Equal((false, true), (Host.Find("Main panel").active, Host.Find("Options panel").active));
		Host.Point(Host.Find("Play"));
		// Moving onto Play counts as leaving Options, which must fall back to its textColor2,
		// white.
		Assert.Equal(Color.white, entry.GetComponent<Renderer>().material.color);
		Host.Click();
		// The load is delayed. At 0.9 s after the click the menu is still scene 0, and by 1.1 s
		// Scene.Game's index 2, Level_1, is loaded.
		Host.Run(0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Job2_BackToTheMenu () {
		Scene.Game(() => { }, () => {
			GoToMenu back = Scene.Text("Back").AddComponent<GoToMenu>();
			(back.textColor, back.enterAudio) = (Hover, Scene.Clip("enter"));
		});
		// Index 3 is Level_2 in Scene.Game's list, and every level scene carries the Back entry.
		Host.Load(3);
		Host.Frame();
		GameObject entry = Host.Find("Back");
		Host.Point(entry);
		Assert.Equal(Hover, entry.GetComponent<Renderer>().material.color);
		Assert.True(Scene.Plays(entry, "enter"));
		Host.Point(null);
		// textColor2 is never set on this entry, so leaving it is expected to give black.
		Assert.Equal(Color.black, entry.GetComponent<Renderer>().material.color);
		Host.Point(entry);
		Host.Click();
		Host.Run(1.1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Job3_NamedLevelEntriesLockTheCursorAndLoadTheirLevel () {
		Scene.Game(() => {
			foreach (string name in new[] { "Training", "Level 8" }) {
				GameObject entry = Scene.Text(name);
				// Level_Choose plays through the entry's own AudioSource rather than a clip field,
				// so the clip is attached before the component.
				entry.AddComponent<AudioSource>().clip = Scene.Clip("enter");
				Level_Choose choose = entry.AddComponent<Level_Choose>();
				(choose.textColor, choose.Training, choose.Level8) = (Hover, name == "Training", name == "Level 8");
			}
		}, () => { });
		Host.Load(0);
		GameObject entry = Host.Find("Level 8");
		Host.Point(entry);
		Assert.Equal(Hover, entry.GetComponent<Renderer>().material.color);
		Assert.True(entry.GetComponent<Level_Choose>().audio.isPlaying);
		Host.Point(Host.Find("Training"));
		Assert.Equal(Color.white, entry.GetComponent<Renderer>().material.color);
		Host.Point(entry);
		Host.Click();
		// The click locks the cursor at once, before the delayed load.
		Assert.True(Screen.lockCursor);
		Host.Run(1.1f);
		// "Level 8" maps to build index 9, Level_8 in Scene.Game's list.
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void Job4_NumberedButtonsOpenUnlockedLevelsAndQuit () {
		Scene.Game(() => {
			foreach (string name in new[] { "0", "1", "2" }) {
				MenuItem item = Scene.Text(name).AddComponent<MenuItem>();
				(item.textColor, item.textColor2, item.enterAudio) = (Hover, Color.white, Scene.Clip("enter"));
			}
			// This second "0" is the quit entry. It is found later by tag, because a name lookup
			// could return the first "0".
			GameObject quit = Scene.Text("0");
			quit.AddComponent<MenuItem>().IsQuitButton = true;
			quit.tag = "Quit";
		}, () => { });
		// With lvlCount 2 the "2" entry is dimmed to alpha 0.2 and must ignore hover and click,
		// while "1" stays live.
		MainController.lvlCount = 2;
		Host.Load(0);
		Host.Frame();
		GameObject locked = Host.Find("2"), open = Host.Find("1");
		Assert.Equal(new Color(0, 0, 0, 0.2f), locked.GetComponent<Renderer>().material.color);
		Host.Point(locked);
		Host.Click();
		Assert.Equal(new Color(0, 0, 0, 0.2f), locked.GetComponent<Renderer>().material.color);
		Assert.False(Scene.Plays(locked, "enter"));
		Host.Point(open);
		Assert.Equal(Hover, open.GetComponent<Renderer>().material.color);
		Assert.True(Scene.Plays(open, "enter"));
		Host.Click();
		Host.Run(1.1f);
		// Entry "1" loads build index 2, Level_1.
		Assert.Equal(2, Application.loadedLevel);
		Application.LoadLevel(0);
		Host.Frame();
		Host.Point(GameObject.FindWithTag("Quit"));
		Host.Click();
		Assert.True(Host.Quit);
	}

	[Fact]
	public void Job5_ChoosingABall () {
		Scene.Load(() => {
			foreach (int n in new[] { 2, 3 }) {
				GameObject preview = Scene.Make("Preview " + n);
				preview.AddComponent<Renderer>();
				BallSelect entry = Scene.Text("Ball " + n).AddComponent<BallSelect>();
				(entry.levelBecomeActive, entry.number, entry.textColor, entry.ballImage) = (n, n, Hover, preview);
				(entry.enterAudio, entry.clickAudio) = (Scene.Clip("enter"), Scene.Clip("click"));
			}
		});
		// With LevelAmount 4, Ball 3 is still dimmed, and clicking it leaves MainController.number
		// at 1.
		PlayerPrefs.SetInt("LevelAmount", 4);
		MainController.number = 1;
		Host.Frame();
		Material preview = Host.Find("Preview 2").GetComponent<Renderer>().material;
		Assert.Equal(0, preview.color.a);
		Assert.Equal(new Color(0, 0, 0, 0.2f), Host.Find("Ball 3").GetComponent<Renderer>().material.color);
		Host.Point(Host.Find("Ball 3"));
		Host.Click();
		Assert.Equal(1, MainController.number);
		Host.Point(Host.Find("Ball 2"));
		// While hovered the preview fades in: alpha starts at 0, lies between 0.3 and 0.7 after
		// 0.1 s, and reaches 1 by 0.3 s.
		Host.Run(0.1f);
		Assert.InRange(preview.color.a, 0.3f, 0.7f);
		Host.Run(0.2f);
		Assert.Equal(1, preview.color.a);
		Host.Click();
		// The click copies the entry's number and flashes the preview's _Emission white. The flash
		// fades to clear over about 0.6 s.
		Assert.Equal(2, MainController.number);
		Assert.True(Scene.Plays(Host.Find("Ball 2"), "click"));
		Assert.Equal(Color.white, preview.GetColor("_Emission"));
		Host.Run(0.3f);
		Assert.InRange(preview.GetColor("_Emission").r, 0.2f, 0.8f);
		Host.Run(0.3f);
		Assert.Equal(new Color(0, 0, 0, 0), preview.GetColor("_Emission"));
	}

	[Fact]
	public void Job6_TheBallNameFollowsBallCount () {
		Scene.Load(() => Scene.Text("Ball").AddComponent<CurrentBall>());
		Host.Run(0.1f);
		Assert.Equal("Ball", Host.Find("Ball").GetComponent<TextMesh>().text);
		// The label is reread after start: with no BallCount stored it stays "Ball", and storing 4
		// turns it into "8 Ball" on a later frame.
		PlayerPrefs.SetInt("BallCount", 4);
		Host.Run(0.1f);
		Assert.Equal("8 Ball", Host.Find("Ball").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Job7_ProgressSurvivesLoadsAndTheChosenMarbleSpawns () {
		// With only three scenes, build index 2 is Level_1.
		Host.Build(("Menu", () => {
			MainController main = Scene.Make("Main").AddComponent<MainController>();
			GameObject[] marbles = new GameObject[5];
			for (int i = 0; i < 5; i++)
				Host.MakePrefab(marbles[i] = Scene.Make("Marble" + (i + 1)));
			(main.marble, main.marble2, main.marble3, main.marble4, main.marble5) = (marbles[0], marbles[1], marbles[2], marbles[3], marbles[4]);
		}), ("Level_Training", () => { }), ("Level_1", () => {
			Scene.Make("Start", tag: "Start");
			Scene.Make("StartPoint", 5, 0, 5, "StartPoint").transform.rotation = Quaternion.Euler(0, 90, 0);
		}));
		PlayerPrefs.SetInt("BallCount", 3);
		Host.Load(0);
		Host.Frame();
		Application.LoadLevel(2);
		Host.Run(0.1f);
		// Main, built in the menu, must survive loading Level_1.
		Assert.NotNull(Host.Find("Main"));
		GameObject marble = Host.Find("Marble3(Clone)");
		// BallCount 3 selects the third prefab. Its clone is expected at the origin, turned to
		// StartPoint's 90-degree yaw.
		Assert.Equal(0, marble.transform.position.magnitude, 3);
		Assert.Equal(90, marble.transform.eulerAngles.y, 2);
		// Reaching index 2 stores LevelAmount 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelAmount"));
		Assert.Equal(3, PlayerPrefs.GetInt("BallCount"));
	}

	[Fact]
	public void Job8_ATimeIsStoredAndTheMenuShowsTheRecords () {
		Host.Build(("Menu", () => {
			Scene.Text("1").AddComponent<GetTime>();
			Scene.Text("1").AddComponent<GetLastTime>();
			Scene.Text("1").AddComponent<GetRating>();
			Scene.Text("2").AddComponent<GetTime>();
			Scene.Text("2").AddComponent<GetRating>();
		}), ("Level_Training", () => { }), ("Level_1", () => Scene.Make("Timer").AddComponent<Timer>()));
		// Level_1 is timed twice, for 2.5 s and 65.5 s. Level_1_time keeps 250, the shorter run in
		// hundredths of a second.
		foreach (float seconds in new[] { 2.5f, 65.5f }) {
			Host.Load(2);
			Timer.activated = true;
			Host.Run(seconds);
			Timer.activated = false;
			Host.Frame();
		}
		Assert.Equal(250, PlayerPrefs.GetInt("Level_1_time"));
		PlayerPrefs.SetInt("Level_1_rating", 1);
		Application.LoadLevel(0);
		Host.Frame();
		string[] texts = Host.Objects().ConvertAll(o => o.GetComponent<TextMesh>().text).ToArray();
		// Times read minutes:seconds:hundredths, so 250 shows as 00:02:50 and 6550 as 01:05:50.
		// GetTime shows the best run and GetLastTime the latest one. Level 2 has no records, so it
		// shows 99:99:999 and Unknown. Rating 1 reads Excellent.
		Assert.Equal(new[] { "00:02:50", "01:05:50", "Excellent", "99:99:999", "Unknown" }, texts);
		Assert.Equal(Color.blue, Host.Find("1").GetComponent<Renderer>().material.color);
		// Index 3 is the "2" time label, which is dimmed to alpha 0.2.
		Assert.Equal(0.2f, Host.Objects()[3].GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void Job9_TheQualityLabelFollowsTheSetting () {
		Scene.Load(() => Scene.Text("Quality").AddComponent<CurrentQuality>());
		QualitySettings.currentLevel = QualityLevel.Fantastic;
		Host.Frame();
		Assert.Equal("Fantastic", Host.Find("Quality").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Job10_TheCursorIsDrawnAtTheMouseAndUnlocked () {
		Texture2D image = new Texture2D(16, 24);
		Scene.Load(() => {
			Scene.Make("Cursor").AddComponent<DifrentCursor>().cursorImage = image;
			Scene.Make("Lock").AddComponent<LockMouse>();
		});
		// The cursor starts locked, so LockMouse must release it.
		Screen.lockCursor = true;
		Host.MouseAt(100, 80);
		Host.Frame();
		Assert.False(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		// The mouse y of 80 comes back as a GUI y of 400, since the GUI counts from the top. The
		// size is the texture's 16 by 24.
		Assert.Equal((new Rect(100, 400, 16, 24), (object)image), Host.Gui[0]);
	}

	[Fact]
	public void Job11_StartServerStartsAndRegistersAServer () {
		Scene.Load(() => Scene.Make("Network").AddComponent<network>());
		Host.Frame();
		Assert.Contains(Host.Gui, g => (string)g.content == "Start Server");
		// Before the click no server runs, so maxConnections is still 0.
		Assert.Equal(0, Network.maxConnections);
		Host.ClickGui("Start Server");
		Host.Frame();
		Assert.Equal((32, 25002), (Network.maxConnections, Network.listenPort));
		// NAT is expected to be on exactly when the host has no public address.
		Assert.Equal(!Network.HavePublicAddress(), Network.useNat);
		Assert.Equal("MyUniqueGameType", MasterServer.gameTypeName);
	}
}
