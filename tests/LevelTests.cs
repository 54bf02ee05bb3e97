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
}
