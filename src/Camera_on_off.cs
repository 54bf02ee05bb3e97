/*
 * Each frame, hides the gun camera while the Sights button is held and shows it otherwise.
 */
using System;
using UnityEngine;


[Serializable]
public class Camera_on_off : MonoBehaviour {
    
	public Camera gunCam;

	public void  Update (){
		if(Input.GetButton("Sights")){
			gunCam.enabled = false;
		}else{
			gunCam.enabled = true;
		}	
		}
}
