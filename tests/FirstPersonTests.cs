using StandIn;
using UnityEngine;
using Xunit;

public class FirstPersonTests {
	// A player with a gun and a gun camera, and the main camera, as a first-person scene holds them.
	static GameObject Player () {
		GameObject player = Scene.Make("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<FPSWalker>();
		player.AddComponent<MouseLook>();
		GameObject view = Scene.Make("Main Camera", tag: "MainCamera");
		view.AddComponent<Camera>();
		view.AddComponent<MouseLook>();
		view.transform.parent = player.transform;
		return player;
	}

	[Fact]
	public void Job23_CrouchingLowersAndStandingRaisesThePlayer () {
		Scene.Load(() => {
			Player().transform.position = new Vector3(0, 1, 0);
			Host.Find("Player").AddComponent<Crouching>();
			Scene.Box("Floor", 0, -0.5f, 0, 10, 1, 10);
		});
		Crouching crouching = Host.Find("Player").GetComponent<Crouching>();
		Host.Hold("Crouch");
		Host.Run(0.3f);
		Host.Release("Crouch");
		Assert.True(crouching.isCrouched);
		Assert.Equal((0.5f, 30f), (crouching.controller.height, crouching.walker.gravity));
		Host.Hold("Crouch");
		Host.Run(0.3f);
		Host.Release("Crouch");
		// The second press is checked while standing is still under way: the height lies between
		// the crouched 0.5 and the full 2, and gravity is 0 until the stand ends.
		Assert.InRange(crouching.controller.height, 0.6f, 1.9f);
		Assert.Equal(0, crouching.walker.gravity);
		Host.Run(1);
		Assert.False(crouching.isCrouched || crouching.tryingtostand);
		Assert.Equal((2f, 30f), (crouching.controller.height, crouching.walker.gravity));
	}

	[Fact]
	public void Job24_AimingDownTheSightsZoomsAndSlows () {
		Scene.Load(() => {
			GameObject player = Player(), gun = Scene.Make("Gun"), gunCam = Scene.Make("Gun Camera");
			gun.transform.parent = player.transform;
			player.AddComponent<Down_the_sights>().gun = gun.transform;
			player.AddComponent<Camera_on_off>().gunCam = gunCam.AddComponent<Camera>();
		});
		Host.Hold("Sights");
		Host.Run(2);
		Assert.Equal(15, Camera.main.fieldOfView, 0);
		Assert.Equal(-0.3525f, Host.Find("Gun").transform.localPosition.x, 2);
		Assert.Equal(1.5f, Host.Find("Player").GetComponent<FPSWalker>().speed);
		Assert.Equal(0.3f, Camera.main.GetComponent<MouseLook>().sensitivityY);
		Assert.False(Host.Find("Gun Camera").GetComponent<Camera>().enabled);
		Host.Release("Sights");
		Host.Run(0.3f);
		Assert.InRange(Camera.main.fieldOfView, 30, 59);
		Host.Run(2);
		Assert.Equal(60, Camera.main.fieldOfView, 0);
		Assert.Equal(6, Host.Find("Player").GetComponent<FPSWalker>().speed);
		Assert.True(Host.Find("Gun Camera").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void Job26_TheGrenadeStripIsCroppedToTheCount () {
		Scene.Load(() => {
			DrawGranades strip = Scene.Make("Grenades").AddComponent<DrawGranades>();
			strip.granadeTexture = new Texture2D(100, 10);
			(strip.posX, strip.posY, strip.granadeCount) = (5, 50, 7);
		});
		Host.Frame();
		Assert.Equal((5f, 430f, 70f), (Host.Gui[0].rect.x, Host.Gui[0].rect.y, Host.Gui[0].rect.width));
		// The texture is recorded at its full 100 by 10 size, at the same 5,430 as the cropped
		// strip. GUI.Draw adds an open group's x and y to whatever is drawn inside it, so a
		// texture drawn at a group's corner is recorded at the group's place.
		Assert.Equal(new Rect(5, 430, 100, 10), Host.Gui[1].rect);
		Host.Find("Grenades").SendMessage("UpdateGranades", 3);
		Host.Frame();
		Assert.Equal(30, Host.Gui[0].rect.width);
	}

	[Fact]
	public void Job27_TheAIRunsAboveItsMinimumSpeed () {
		Scene.Load(() => {
			Scene.Make("Soldier").AddComponent<Animation>();
			Host.Find("Soldier").AddComponent<AIAnimation>();
		});
		Host.Frame();
		Animation animation = Host.Find("Soldier").GetComponent<Animation>();
		Assert.Equal((WrapMode.Loop, WrapMode.Once, -1), (animation.wrapMode, animation["shoot"].wrapMode, animation["run"].layer));
		Host.Find("Soldier").SendMessage("SetSpeed", 2f);
		Assert.True(animation.IsPlaying("run"));
		Host.Find("Soldier").SendMessage("SetSpeed", 0.5f);
		Assert.True(animation.IsPlaying("idle"));
	}

	[Fact]
	public void Job28_PausingSwitchesTheListedBehaviours () {
		Scene.Load(() => {
			GameObject player = Player(), menu = Scene.Make("Pause menu");
			player.AddComponent<DisableComponentOnPause>().behaviours = new MonoBehaviour[] { player.GetComponent<FPSWalker>(), player.GetComponent<MouseLook>() };
			player.AddComponent<EnableWhenPaused>().target = menu.AddComponent<MouseLook>();
			menu.GetComponent<MouseLook>().enabled = false;
		});
		GameObject player = Host.Find("Player");
		player.SendMessage("DidPause", true);
		// A Mouse X axis of 1 is fed while paused, so an identity rotation after 0.1 seconds shows
		// that the listed MouseLook was off, and the turn after unpausing shows the input was
		// there.
		Host.Axis("Mouse X", 1);
		Host.Run(0.1f);
		Assert.Equal(Quaternion.identity, player.transform.rotation);
		Assert.False(player.GetComponent<FPSWalker>().enabled);
		Assert.True(Host.Find("Pause menu").GetComponent<MouseLook>().enabled);
		player.SendMessage("DidPause", false);
		Host.Frame();
		Assert.NotEqual(Quaternion.identity, player.transform.rotation);
		Assert.False(Host.Find("Pause menu").GetComponent<MouseLook>().enabled);
	}

	[Fact]
	public void Job25_ADoorAheadWithinReachOpens () {
		Scene.Load(() => {
			Scene.Make("Player").AddComponent<Door>();
			Scene.Box("Door", 0, 0, 8, 2, 3, 0.2f, "door").AddComponent<Animation>();
		});
		Animation door = Host.Find("Door").GetComponent<Animation>();
		Host.Frame();
		Assert.False(door.IsPlaying("Door_Open"));
		door.transform.position = new Vector3(0.5f, 0, 4);
		Host.Frame();
		Assert.True(door.IsPlaying("Door_Open"));
	}
}
