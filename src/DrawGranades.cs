/*
 * Draws the grenade texture inside a clipping group whose width shrinks for each missing grenade,
 * so only granadeCount icons show.
 */
using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class DrawGranades : MonoBehaviour {
	
	public Texture2D granadeTexture;
	public float posX;
	public float posY;
	public float granadeWidth = 10;
	public int maxGranades = 0;
	public int granadeCount = 20;

public void  Start (){
	maxGranades = (int)(granadeTexture.width / granadeWidth);
}
		
public void  OnGUI (){

	// With a 200-pixel texture, width 10 and 12 grenades, the group is 200-(20-12)*10 = 120 pixels
	// wide; posY is measured up from the screen bottom.
	GUI.BeginGroup (new Rect (posX, Screen.height - posY, granadeTexture.width-(maxGranades-granadeCount) * granadeWidth, granadeTexture.height));
	GUI.DrawTexture(new Rect(0, 0, granadeTexture.width, granadeTexture.height), granadeTexture);
	GUI.EndGroup();
}

public void  UpdateGranades ( int input  ){
	granadeCount = input;
}
}
