/*
 * Shows a level's stored _time from PlayerPrefs, using the number parsed from this object's name,
 * or a dimmed placeholder when the key is absent.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[System.Serializable]
public class GetTime : MonoBehaviour {
	
	void Start () {
		int lvl = UnityBuiltins.parseInt(name);
		int dur = 0;
		
		if(!PlayerPrefs.HasKey("Level_" + lvl + "_time"))
		{
		GetComponent<TextMesh>().text = "99:99:999";
		renderer.material.color = new Color(0,0,0,0.2f);
		}
		else {
		dur = PlayerPrefs.GetInt("Level_" + lvl + "_time");
		
        	// dur is in hundredths of a second, so 6150 gives 61 s, which shows as 01:01:50.
        	int totalSeconds = dur / 100;
        	int minutes = totalSeconds / 60;
        	int seconds = totalSeconds % 60;
        	int hundredths = dur % 100;
        
        	renderer.material.color = Color.blue;
        	GetComponent<TextMesh>().text = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
        	}
    }
}
