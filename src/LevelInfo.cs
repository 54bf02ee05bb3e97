/*
 * Shows the level number and difficulty on this GUIText for two seconds, fades it out over one
 * second, then destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelInfo : MonoBehaviour {
	
	public bool beginner = false;
	public bool intermediate = false;
	public bool advanced = false;
	private int nowLevel = 0;
	IEnumerator Start () {
	string levelDif = name;
	// If several flags are set, the last one checked wins; with none set, the object's name is
	// shown.
	if (beginner) levelDif = "BEGINNER";
	if (intermediate) levelDif = "INTERMEDIATE";
	if (advanced) levelDif = "ADVANCED";
	
	// Build index 3 shows as LEVEL 2.
	nowLevel = Application.loadedLevel - 1;
		guiText.text = "LEVEL " + nowLevel + "\n" + levelDif;
	yield return new WaitForSeconds(2);
		iTween.FadeTo(gameObject, 0, 1);
	yield return new WaitForSeconds(1);
	Destroy(gameObject);		
	}
}
