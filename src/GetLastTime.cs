/*
 * Shows a level's time from PlayerPrefs, using the level number parsed from this object's name. It
 * prefers the _lastTime key and falls back to _time; with neither key it shows a placeholder in a
 * faint colour.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[System.Serializable]
public class GetLastTime : MonoBehaviour {
	
	void Start () {
		int lvl = UnityBuiltins.parseInt(name);
		int dur = 0;

		
		if(!PlayerPrefs.HasKey("Level_" + lvl + "_lastTime") && !PlayerPrefs.HasKey("Level_" + lvl + "_time"))
		{
		GetComponent<TextMesh>().text = "99:99:999";
		renderer.material.color = new Color(0,0,0,0.2f);
		}
		else {
		if (PlayerPrefs.HasKey("Level_" + lvl + "_lastTime")) dur = PlayerPrefs.GetInt("Level_" + lvl + "_lastTime");
		else dur = PlayerPrefs.GetInt("Level_" + lvl + "_time");
		
        	// dur is in hundredths of a second, so 12345 gives 123 s, which shows as 02:03:45.
        	int totalSeconds = dur / 100;
        	int minutes = totalSeconds / 60;
        	int seconds = totalSeconds % 60;
        	int hundredths = dur % 100;
        	
        	renderer.material.color = Color.blue;
        	GetComponent<TextMesh>().text = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
       	}
    }
}
