/*
 * Hides the system cursor and draws cursorImage at the mouse position.
 */
using System;
using UnityEngine;


[Serializable]
public class DifrentCursor : MonoBehaviour {
	
	public Texture cursorImage;

public void  Start (){
	Screen.showCursor = false;
}

public void  OnGUI (){
	Vector3 point = Input.mousePosition ;
	// Mouse y counts up from the bottom and GUI y counts down from the top, so y is flipped.
	Rect position = new Rect(point.x, (Screen.height - point.y), cursorImage.width, cursorImage.height);
	GUI.Label(position, cursorImage);
}
}
