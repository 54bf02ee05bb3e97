using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void Job6_TheBallNameFollowsBallCount () {
		Scene.Load(() => Scene.Text("Ball").AddComponent<CurrentBall>());
		Host.Run(0.1f);
		Assert.Equal("Ball", Host.Find("Ball").GetComponent<TextMesh>().text);
		PlayerPrefs.SetInt("BallCount", 4);
		Host.Run(0.1f);
		Assert.Equal("8 Ball", Host.Find("Ball").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Job7_ProgressSurvivesLoadsAndTheChosenMarbleSpawns () {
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
		Assert.NotNull(Host.Find("Main"));
		GameObject marble = Host.Find("Marble3(Clone)");
		Assert.Equal(0, marble.transform.position.magnitude, 3);
		Assert.Equal(90, marble.transform.eulerAngles.y, 2);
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
		Assert.Equal(new[] { "00:02:50", "01:05:50", "Excellent", "99:99:999", "Unknown" }, texts);
		Assert.Equal(Color.blue, Host.Find("1").GetComponent<Renderer>().material.color);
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
		Screen.lockCursor = true;
		Host.MouseAt(100, 80);
		Host.Frame();
		Assert.False(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		Assert.Equal((new Rect(100, 400, 16, 24), (object)image), Host.Gui[0]);
	}

	[Fact]
	public void Job11_StartServerStartsAndRegistersAServer () {
		Scene.Load(() => Scene.Make("Network").AddComponent<network>());
		Host.Frame();
		Assert.Contains(Host.Gui, g => (string)g.content == "Start Server");
		Assert.Equal(0, Network.maxConnections);
		Host.ClickGui("Start Server");
		Host.Frame();
		Assert.Equal((32, 25002), (Network.maxConnections, Network.listenPort));
		Assert.Equal(!Network.HavePublicAddress(), Network.useNat);
		Assert.Equal("MyUniqueGameType", MasterServer.gameTypeName);
	}
}
