using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
	/// <summary>
	/// Switched on by Finish.Awake and off at the finish touch.
	/// </summary>
	public static bool activated = false;
	private float time = 0;
	private bool running = false;

	void Update () {
		if (activated) {
			time += Time.deltaTime;
			running = true;
		}
		else if (running) {
			running = false;
			// Stored in hundredths under the level number that LevelInfo shows, the best time only
			// when none is stored or the new one is lower.
			int lvl = Application.loadedLevel - 1;
			int dur = Mathf.RoundToInt(time * 100);
			PlayerPrefs.SetInt("Level_" + lvl + "_lastTime", dur);
			if (!PlayerPrefs.HasKey("Level_" + lvl + "_time") || dur < PlayerPrefs.GetInt("Level_" + lvl + "_time"))
				PlayerPrefs.SetInt("Level_" + lvl + "_time", dur);
		}
	}
}
