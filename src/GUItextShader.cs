/*
 * On awake, sets this GUIText's material colour to textColor.
 */
using UnityEngine;

[System.Serializable]
public class GUItextShader : MonoBehaviour {
	public Color textColor  = Color.black; 
   	void Awake () {
	guiText.material.color = textColor;
	}
}
