using StandIn;
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void Job20_TheCullingMaskFollowsTheAreasTheCameraStandsIn () {
		Scene.Load(() => {
			Scene.Make("Camera").AddComponent<Camera>().gameObject.AddComponent<VisibilityCuller>();
			GameObject area = Scene.Make("Area", 10, 0, 0);
			area.transform.localScale = new Vector3(4, 4, 4);
			area.AddComponent<VisibilityCullingArea>().visibleLayers = 4;
		});
		Camera camera = Host.Find("Camera").GetComponent<Camera>();
		Host.Frame();
		Assert.Equal(-1, camera.cullingMask);
		camera.transform.position = new Vector3(11.5f, 1, -1);
		Host.Frame();
		Assert.Equal(5, camera.cullingMask);
		Host.Find("Area").SetActiveRecursively(false);
		Host.Frame();
		Assert.Equal(-1, camera.cullingMask);
	}

	[Fact]
	public void Job12_TheMarbleJumpsDuringTheHoldThenRollsWhereTheCameraLooks () {
		Scene.Load(() => {
			Scene.Marble();
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
		});
		GameObject marble = Host.Find("Marble");
		Host.Hold("Fire1");
		Host.Run(0.1f);
		Host.Release("Fire1");
		Assert.InRange(marble.transform.rigidbody.velocity.y, 35, 40);
		Assert.True(Scene.Plays(marble, "jump"));
		Assert.True(Scene.Plays(marble, "roll"));
		Assert.Empty(Host.Errors);
		Host.Run(12);
		Assert.Equal(0, marble.transform.position.y, 1);
		// A yaw of 90 degrees turns the camera's forward from +z to +x, so holding w must roll the
		// marble 2 to 6 units along +x in two seconds while z stays near 0.
		Host.Find("Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Hold("w");
		Host.Run(2);
		Assert.InRange(marble.transform.position.x, 2, 6);
		Assert.Equal(0, marble.transform.position.z, 1);
		// Drag must track speed as speed / 50 clamped to 0.2..1. A speed of 5 gives 0.1, which is
		// raised to 0.2, and a speed of 30 gives 0.6.
		Assert.Equal(System.Math.Clamp(marble.transform.rigidbody.velocity.magnitude / 50, 0.2f, 1), marble.transform.rigidbody.drag, 3);
	}

	[Fact]
	public void Job13_TheChargeGrowsToAHundredBlastsAndIsFilledByAPickup () {
		Scene.Load(() => {
			Scene.Marble();
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
			Scene.Box("Pickup", 5, 0, 0, 1, 1, 1, "Pickup").GetComponent<Collider>().isTrigger = true;
		});
		GameObject marble = Host.Find("Marble");
		GUIText charge = Host.Find("Charge").GetComponent<GUIText>(), label = Host.Find("Blast").GetComponent<GUIText>();
		Host.Run(3.1f);
		Assert.Equal(("12 %", new Color(1, 0, 0, 0.5f)), (charge.text, label.material.color));
		Host.Hold("Fire2");
		Host.Frame();
		Host.Release("Fire2");
		// Instantiated copies carry Unity's (Clone) suffix, so no Explosion(Clone) means a charge
		// of 12 % made no blast.
		Assert.Null(Host.Find("Explosion(Clone)"));
		Host.Find("Pickup").transform.position = marble.transform.position;
		Host.Run(1);
		// The pickup lifts the charge past 100 %, to 500 %, and a blast from there gives an upward
		// speed of 520 to 540. After emptying to 0 %, the charge grows back to 100 % within 27
		// seconds.
		Assert.Equal(("500 %", Color.black), (charge.text, label.material.color));
		Assert.True(Scene.Plays(marble, "pickup"));
		Host.Hold("Fire2");
		Host.Frame();
		Host.Release("Fire2");
		Assert.InRange(marble.transform.rigidbody.velocity.y, 520, 540);
		Assert.NotNull(Host.Find("Explosion(Clone)"));
		Assert.True(Scene.Plays(marble, "blast"));
		Assert.Equal("0 %", charge.text);
		Host.Run(27);
		Assert.Equal(("100 %", Color.white), (charge.text, label.material.color));
	}

	[Fact]
	public void Job18_TheExplosionGoesWhenThePlayerTouchesItAndItsChildrenStay () {
		Scene.Load(() => {
			GameObject holder = Scene.Make("Holder", 0, 0, 0), blast = Scene.Box("Explosion", 0, 0, 0, 2, 2, 2), smoke = Scene.Make("Smoke");
			holder.transform.rotation = Quaternion.Euler(0, 45, 0);
			blast.transform.parent = holder.transform;
			smoke.transform.parent = blast.transform;
			blast.GetComponent<Collider>().isTrigger = true;
			blast.AddComponent<Blast>();
			blast.AddComponent<OnStartDetach>();
			blast.AddComponent<ParticleEmitter>();
			smoke.AddComponent<ParticleEmitter>();
			smoke.AddComponent<StopEmittingAfterDelay>().delay = 0.5f;
			GameObject player = Scene.Box("Player", 10, 0, 0, 1, 1, 1, "Player");
			player.AddComponent<Rigidbody>().useGravity = false;
			player.transform.rigidbody.velocity = new Vector3(-10, 0, 0);
		});
		GameObject explosion = Host.Find("Explosion"), smoke = Host.Find("Smoke");
		ParticleEmitter emitter = explosion.GetComponent<ParticleEmitter>();
		// Right after loading, before any frame, the explosion already has no parent and an
		// identity world rotation instead of the holder's 45-degree turn.
		Assert.Equal((null, Quaternion.identity), (explosion.transform.parent, explosion.transform.rotation));
		// The player box moves at 10 units a second from x 10 with no gravity. Its half-width of
		// 0.5 meets the trigger's half-width of 1 at x 1.5, after 0.85 seconds, so it has not
		// touched by 0.6 and has touched by 1.2.
		Host.Run(0.6f);
		Assert.False(smoke.GetComponent<ParticleEmitter>().emit);
		Assert.True(explosion);
		Host.Run(0.6f);
		// Once touched, the explosion is destroyed and its emitter stopped, while the smoke
		// survives with no parent.
		Assert.False(explosion);
		Assert.False(emitter.emit);
		Assert.True(smoke);
		Assert.Null(smoke.transform.parent);
	}

	[Fact]
	public void Job22_TheSimpleMarbleRollsWhereTheCameraLooksAndJumps () {
		Scene.Load(() => {
			Scene.Box("Marble", 0, 0, 0, 1, 1, 1).AddComponent<Rigidbody>().gameObject.AddComponent<Marble_phisics>();
			// A yaw of -90 degrees points the camera's forward along -x, which is why holding w
			// must take the marble to an x between -4 and -1.
			Scene.Make("Camera", 0, 2, 0, "MainCamera").AddComponent<Camera>().transform.rotation = Quaternion.Euler(0, -90, 0);
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
		});
		GameObject marble = Host.Find("Marble");
		Host.Run(0.1f);
		Host.Hold("Jump");
		Host.Frame();
		Host.Release("Jump");
		float top = 0;
		for (int i = 0; i < 50; i++, Host.Frame())
			top = System.Math.Max(top, marble.transform.position.y);
		Assert.InRange(top, 1.8f, 2.1f);
		Host.Run(1);
		Host.Hold("w");
		Host.Run(1);
		Assert.InRange(marble.transform.position.x, -4, -1);
		Assert.Equal(0, marble.transform.position.z, 2);
	}

	[Fact]
	public void Job14_TheMarbleDiesBelowTheLevelAndRespawnsAtTheOriginOrTheCheckpoint () {
		Scene.Load(() => {
			Scene.Marble();
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
			// The marble must reappear at this RespawnPoint only after reaching the checkpoint;
			// the first death below puts it back at the origin.
			Scene.Make("Respawn", 10, 1, 0, "RespawnPoint");
			GameObject checkpoint = Scene.Box("Checkpoint", 30, 0, 0, 2, 2, 2, "Checkpoint"), circle = Scene.Make("Circle");
			checkpoint.GetComponent<Collider>().isTrigger = true;
			checkpoint.AddComponent<Checkpoint>().circle = circle;
			circle.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
		});
		GameObject marble = Host.Find("Marble");
		Host.Run(4.5f);
		// Dropping to y -16 puts the marble below the level. Within 0.5 seconds a death camera
		// clone replaces the inactive main camera and faces the marble to within 0.01.
		marble.transform.position = new Vector3(5, -16, 0);
		Host.Run(0.5f);
		GameObject deathCamera = Host.Find("Death camera(Clone)");
		Assert.False(Host.Find("Camera").active);
		Assert.InRange(Vector3.Distance(deathCamera.transform.forward, (marble.transform.position - deathCamera.transform.position).normalized), 0, 0.01f);
		Host.Run(1.1f);
		Assert.False(deathCamera);
		Assert.True(Host.Find("Camera").active);
		Assert.Equal(0, marble.transform.position.magnitude, 3);
		Host.Run(0.5f);
		Host.Find("Checkpoint").transform.position = marble.transform.position;
		Host.Frame();
		GUIText message = Host.Find("Messages").GetComponent<GUIText>();
		Assert.Equal("CHECKPOINT", message.text);
		Host.Run(1.25f);
		Assert.InRange(message.material.color.a, 0.3f, 0.7f);
		Assert.Equal(1, Host.Find("Circle").GetComponent<Renderer>().material.color.a);
		Host.Run(0.3f);
		Assert.Equal((" ", 1f), (message.text, message.material.color.a));
		marble.transform.position = new Vector3(0, -16, 0);
		Host.Run(1.56f);
		Assert.InRange(Vector3.Distance(new Vector3(10, 1, 0), marble.transform.position), 0, 0.01f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job15_TheFinishStoresTheTimePullsTheMarbleIntoTheHoleAndLoadsTheNextLevel () {
		// The second callback builds a scene only while level 2 is loaded and returns at once for
		// any other level, so level 3 comes up empty.
		Scene.Game(() => { }, () => {
			if (Application.loadedLevel != 2)
				return;
			Scene.Make("Timer").AddComponent<Timer>();
			Scene.Marble();
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
			GameObject finish = Scene.Box("Finish", 0, 0, 40, 2, 2, 2, "Finish"), well = Scene.Make("Well", 0, 0, 44);
			finish.GetComponent<Collider>().isTrigger = true;
			Finish script = finish.AddComponent<Finish>();
			(script.grav, script.finish) = (well, Scene.Clip("finish"));
			well.AddComponent<Grav>();
			well.SetActiveRecursively(false);
		});
		Host.Load(2);
		GameObject marble = Host.Find("Marble"), finish = Host.Find("Finish");
		Host.Run(6);
		marble.transform.position = finish.transform.position;
		Host.Frame();
		Assert.True(Scene.Plays(finish, "finish"));
		Assert.True(Host.Find("Well").active);
		Host.Frame();
		// Six seconds ran before the finish, and the stored Level_1_time must be 598 to 602, about
		// a hundred for each second.
		Assert.InRange(PlayerPrefs.GetInt("Level_1_time"), 598, 602);
		// The well stands 4 units past the finish along +z, so the marble's forward speed and its
		// nearness after 2.6 seconds show it being drawn in.
		Assert.True(marble.transform.rigidbody.velocity.z > 0.01f);
		Host.Run(2.6f);
		Assert.InRange(Vector3.Distance(new Vector3(0, 0, 44), marble.transform.position), 0, 0.5f);
		Host.Run(3);
		// The next level loads between 5.6 and 6.1 seconds after the finish: it is still 2 three
		// seconds on and 3 half a second later.
		Assert.Equal(2, Application.loadedLevel);
		Host.Run(0.5f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job16_TheLevelIntroShowsTheLevelThenFades () {
		Scene.Load(() => Scene.Make("Intro").AddComponent<GUIText>().gameObject.AddComponent<LevelInfo>().intermediate = true, 3);
		GUIText intro = Host.Find("Intro").GetComponent<GUIText>();
		Host.Frame();
		Assert.Equal("LEVEL 2\nINTERMEDIATE", intro.text);
		Host.Run(2.5f);
		Assert.InRange(intro.material.color.a, 0.4f, 0.6f);
		Host.Run(0.6f);
		Assert.False(intro);
	}

	[Fact]
	public void Job17_LevelPropsSpinFallWhenHitAndVanishWhenTouched () {
		Scene.Load(() => {
			Scene.Make("Spinner").AddComponent<Checkpoint_Rotate>().speed = 100;
			Scene.Box("Platform", 0, 5, 0, 2, 0.5f, 2).AddComponent<Rigidbody>().gameObject.AddComponent<Collide_fall>();
			GameObject ghost = Scene.Box("Ghost", 0, 0, 10, 1, 1, 1);
			ghost.AddComponent<Renderer>();
			ghost.GetComponent<Collider>().isTrigger = true;
			ghost.AddComponent<DestroyOnContact>();
			GameObject ball = Scene.Box("Ball", 0, 5, 4, 1, 1, 1);
			ball.AddComponent<Rigidbody>().useGravity = false;
		});
		GameObject platform = Host.Find("Platform"), ghost = Host.Find("Ghost"), ball = Host.Find("Ball");
		Host.Run(1);
		Assert.InRange(Host.Find("Spinner").transform.rigidbody.angularVelocity.y, 1.5f, 2.5f);
		Assert.Equal(5, platform.transform.position.y);
		// The ball starts 4 units along z from the platform at the same height and is sent toward
		// it at 10 units a second, so it must knock the platform below 4.5 within a second.
		ball.transform.rigidbody.velocity = new Vector3(0, 0, -10);
		Host.Run(1);
		Assert.True(platform.transform.position.y < 4.5f);
		ball.transform.position = ghost.transform.position;
		Host.Run(0.3f);
		Assert.InRange(ghost.GetComponent<Renderer>().material.color.a, 0.3f, 0.6f);
		Host.Run(0.25f);
		Assert.False(ghost);
	}

	[Fact]
	public void Job19_AmbientSoundLightningTextColourAndParenting () {
		Scene.Load(() => {
			Scene.Make("Ambient").AddComponent<AudioSource>().volume = 0;
			Host.Find("Ambient").AddComponent<AudioFadeIn>();
			Lightning lightning = Scene.Make("Sky").AddComponent<Lightning>();
			(lightning.offDurationMin, lightning.offDurationMax, lightning.thunderAudio) = (0.5f, 0.5f, Scene.Clip("thunder"));
			Scene.Make("Title").AddComponent<GUIText>().gameObject.AddComponent<GUItextShader>().textColor = Color.blue;
			Scene.Make("Holder").AddComponent<Become_child_of>().empty = Scene.Make("Held").transform;
		});
		AudioSource ambient = Host.Find("Ambient").GetComponent<AudioSource>();
		Assert.Equal(Color.blue, Host.Find("Title").GetComponent<GUIText>().material.color);
		// With offDurationMin and offDurationMax both 0.5, the first flash comes at 0.5 seconds.
		// At 0.54 the ambient light is white and thunder plays, and 0.1 seconds later it is 0.25
		// grey.
		Host.Run(0.54f);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.True(Scene.Plays(Host.Find("Sky"), "thunder"));
		Host.Run(0.1f);
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 1), RenderSettings.ambientLight);
		Assert.InRange(ambient.volume, 0.15f, 0.25f);
		Host.Run(2.5f);
		Assert.Equal(1, ambient.volume);
		Transform held = Host.Find("Held").transform;
		Assert.Equal(Host.Find("Holder").transform, held.parent);
		// Undoing the parenting by hand is reversed within one frame, so the parenting is kept
		// each frame and not only at the start.
		held.parent = null;
		Host.Frame();
		Assert.Equal(Host.Find("Holder").transform, held.parent);
	}

	[Fact]
	public void Job21_TheOlderMarbleRollsJumpsBlastsAndDiesOnADoor () {
		Scene.Game(() => { }, () => {
			Scene.Make("Camera", 0, 2, -6, "MainCamera").AddComponent<Camera>();
			Scene.Box("Floor", 0, -1, 0, 1000, 1, 1000);
			Scene.Box("Door", 0, 0, -30, 1, 1, 1, "door");
			GameObject ball = Scene.Box("Marble", 0, 0, 0, 1, 1, 1, "Player");
			ball.AddComponent<Rigidbody>();
			Marble_Phisics_Backup marble = ball.AddComponent<Marble_Phisics_Backup>();
			(marble.cam, marble.p_cam1, marble.p_cam2, marble.death) = (Scene.Make("Cam"), Scene.Make("Cam 1"), Scene.Make("Cam 2"), Scene.Make("Body"));
			marble.p_cam2.SetActiveRecursively(false);
			(marble.blastGUI, marble.blastGUI_blast) = (Scene.Make("Charge").AddComponent<GUIText>(), Scene.Make("Blast").AddComponent<GUIText>());
			Host.MakePrefab(marble.explosion = Scene.Make("Explosion"));
			(marble.jumpSound, marble.blastAudio, marble.pickuPickupAudio, marble.rollAudio) = (Scene.Clip("jump"), Scene.Clip("blast"), Scene.Clip("pickup"), Scene.Clip("roll"));
		});
		Host.Load(2);
		GameObject marble = Host.Find("Marble");
		Host.Run(5.1f);
		Host.Hold("w");
		Host.Run(1);
		Host.Release("w");
		Rigidbody body = marble.transform.rigidbody;
		Assert.InRange(body.velocity.z, 5, 7);
		// The marble holds several AudioSources, so the rolling one is found by its clip's name.
		// Its volume must be half the speed, and it must be playing.
		AudioSource roll = (AudioSource)marble.components.Find(c => c is AudioSource s && s.clip && s.clip.name == "roll");
		Assert.Equal(body.velocity.magnitude / 2, roll.volume, 3);
		Assert.True(roll.isPlaying);
		Host.Hold("Fire1");
		Host.Frame();
		Host.Release("Fire1");
		Assert.InRange(body.velocity.y, 39, 40);
		Assert.True(Scene.Plays(marble, "jump"));
		float speed = body.velocity.z;
		Host.Hold("Fire2");
		Host.Frame();
		Host.Release("Fire2");
		// A one-frame Fire2 blast must bring the upward speed to about 44.6, within 0.3, and
		// double the forward speed, within 0.1.
		Assert.Equal((44.6f, 2 * speed), (body.velocity.y, body.velocity.z), (a, b) => System.Math.Abs(a.Item1 - b.Item1) < 0.3f && System.Math.Abs(a.Item2 - b.Item2) < 0.1f);
		Assert.NotNull(Host.Find("Explosion(Clone)"));
		// Putting the door 0.9 above the marble overlaps their boxes for a collision contact. That
		// death hides Body and shows Cam 2, and 4.1 seconds later level 2 has been loaded again
		// with a new Marble.
		Host.Find("Door").transform.position = marble.transform.position + new Vector3(0, 0.9f, 0);
		Host.Frame();
		Assert.Equal((false, true), (Host.Find("Body").active, Host.Find("Cam 2").active));
		Host.Run(4.1f);
		Assert.False(marble);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Host.Find("Marble"));
	}
}
