using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GetRating : MonoBehaviour {
	
	void Start () {
		string durationString = gameObject.name;
		int lvl = UnityBuiltins.parseInt(durationString);
		int dur = 0;
		// Ratings 1 to 3 map to text; any other value leaves the TextMesh text unchanged.
		int rat = PlayerPrefs.GetInt("Level_" + lvl + "_rating");
				
		// A rating is shown only once a best time exists.
		if(!PlayerPrefs.HasKey("Level_" + lvl + "_time"))
		{
		GetComponent<TextMesh>().text = "Unknown";
		renderer.material.color = new Color(0,0,0,0.2f);
		}
		else {
		dur = PlayerPrefs.GetInt("Level_" + lvl + "_time");
		if(rat == 1) GetComponent<TextMesh>().text = "Excellent";
		if(rat == 2) GetComponent<TextMesh>().text = "Average";
		if(rat == 3) GetComponent<TextMesh>().text = "Bad";
		renderer.material.color = Color.blue;
        	}
    }
}
