/*
 * Each frame, eases the gun's local x and y and the main camera's field of view toward targets.
 * Holding Sights picks the aiming targets and also lowers walk speed and mouse sensitivity, and
 * releasing it restores the hip values.
 */
using System;
using UnityEngine;


[Serializable]
public class Down_the_sights : MonoBehaviour {

public Transform gun;
public float nextPos = 0;
public float nextField = 40;
public float nextPos2 = -0.2f;
/// <summary>
/// These carry SmoothDamp's velocity from frame to frame through ref, so 0.4 is only the starting
/// velocity.
/// </summary>
public float dampVelocity = 0.4f;
public float dampVelocity2 = 0.4f;
public float dampVelocity3 = 0.4f;


	public void  Update (){

		
    	// With a 0.3-second smooth time, targets set further down take effect from the next frame.
    	var curPos = Mathf.SmoothDamp( gun.transform.localPosition.x, nextPos, ref dampVelocity, 0.3f);
    	var curField = Mathf.SmoothDamp( Camera.main.fieldOfView, nextField, ref dampVelocity2, 0.3f);
    	var curPos2 = Mathf.SmoothDamp( gun.transform.localPosition.y, nextPos2, ref dampVelocity3, 0.3f);
    
    	Vector3 gunPosition = gun.transform.localPosition;
    	gunPosition.x = curPos;
    	gun.transform.localPosition = gunPosition;
    	// The position is read again after x is set, so changing y keeps the new x.
    	gunPosition = gun.transform.localPosition;
    	gunPosition.y = curPos2;
    	gun.transform.localPosition = gunPosition;
    	
    	Camera.main.fieldOfView = curField;
    
    	if (Input.GetButton("Sights")) {
    		nextField = 15;
    		nextPos = -0.3525f;
    		nextPos2 = 0.093f;
    		((FPSWalker)GetComponent(typeof(FPSWalker))).speed = 1.5f;
    		((MouseLook)GetComponent(typeof(MouseLook))).sensitivityX = 0.3f;
    		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = 0.3f;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = 0.3f;
			
    		
    	} 
    	
    	else {
    		nextField = 60;
    		nextPos = -0.0189821f;
    		nextPos2 = 0.07913971f;
    		((FPSWalker)GetComponent(typeof(FPSWalker))).speed = 6;
    		((MouseLook)GetComponent(typeof(MouseLook))).sensitivityX = 10;
    		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = 10;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = 10;
    	}

	}
}
