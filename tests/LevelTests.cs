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
		Assert.Empty(Host.Errors);
		Host.Run(12);
		Assert.Equal(0, marble.transform.position.y, 1);
		Host.Find("Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Hold("w");
		Host.Run(2);
		Assert.InRange(marble.transform.position.x, 2, 6);
		Assert.Equal(0, marble.transform.position.z, 1);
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
		Assert.Null(Host.Find("Explosion(Clone)"));
		Host.Run(27);
		Assert.Equal(("100 %", Color.white), (charge.text, label.material.color));
		Host.Find("Pickup").transform.position = marble.transform.position;
		Host.Frame();
		Assert.Equal(("500 %", Color.black), (charge.text, label.material.color));
		Assert.True(Scene.Plays(marble, "pickup"));
		Host.Hold("Fire2");
		Host.Frame();
		Host.Release("Fire2");
		Assert.InRange(marble.transform.rigidbody.velocity.y, 520, 540);
		Assert.NotNull(Host.Find("Explosion(Clone)"));
		Assert.True(Scene.Plays(marble, "blast"));
		Assert.Equal("0 %", charge.text);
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
		Assert.Equal((null, Quaternion.identity), (explosion.transform.parent, explosion.transform.rotation));
		Host.Run(0.6f);
		Assert.False(smoke.GetComponent<ParticleEmitter>().emit);
		Assert.True(explosion);
		Host.Run(0.6f);
		Assert.False(explosion);
		Assert.False(emitter.emit);
		Assert.True(smoke);
		Assert.Null(smoke.transform.parent);
	}

	[Fact]
	public void Job22_TheSimpleMarbleRollsWhereTheCameraLooksAndJumps () {
		Scene.Load(() => {
			Scene.Box("Marble", 0, 0, 0, 1, 1, 1).AddComponent<Rigidbody>().gameObject.AddComponent<Marble_phisics>();
			Scene.Make("Camera", 0, 2, 0, "MainCamera").AddComponent<Camera>().transform.rotation = Quaternion.Euler(0, -90, 0);
			Scene.Box("Floor", 0, -1, 0, 100, 1, 100);
		});
		GameObject marble = Host.Find("Marble");
		Host.Run(0.1f);
		Host.Hold("Jump");
		Host.Frame();
		Host.Release("Jump");
		Assert.InRange(marble.transform.rigidbody.velocity.y, 4, 4.48f);
		Host.Run(1);
		Host.Hold("w");
		Host.Run(1);
		Assert.InRange(marble.transform.position.x, -4, -1);
		Assert.Equal(0, marble.transform.position.z, 2);
	}
}
