/*
 * Shows a level's rating word from PlayerPrefs, using the number parsed from this object's name;
 * with no stored time it shows Unknown, dimmed.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GetRating : MonoBehaviour {
	
	void Start () {
		int lvl = UnityBuiltins.parseInt(name);
		int rat = PlayerPrefs.GetInt("Level_" + lvl + "_rating");
				
		if(!PlayerPrefs.HasKey("Level_" + lvl + "_time"))
		{
		GetComponent<TextMesh>().text = "Unknown";
		renderer.material.color = new Color(0,0,0,0.2f);
		}
		else {
		// A rating outside 1 to 3 leaves the text unchanged but still turns it blue.
		if(rat == 1) GetComponent<TextMesh>().text = "Excellent";
		if(rat == 2) GetComponent<TextMesh>().text = "Average";
		if(rat == 3) GetComponent<TextMesh>().text = "Bad";
		renderer.material.color = Color.blue;
        	}
    }
}
