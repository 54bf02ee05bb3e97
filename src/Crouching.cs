/*
 * Toggles crouching on the Crouch button: crouching drops the controller height at once, and
 * standing raises it over several frames with walker gravity off until it reaches 2.
 */
using System;
using UnityEngine;


[Serializable]
public class Crouching : MonoBehaviour {

public bool isCrouched = false;
public bool tryingtostand = false;
public CharacterController controller;
public FPSWalker walker;
public int keytimer = 0;

public void  Update (){
	keytimer = keytimer + 1;


	// keytimer counts frames, so a press is read only after more than 10 frames since the last
	// accepted one, and a held key does not toggle every frame.
	if(keytimer > 10){
	  	if(Input.GetButton("Crouch")){
  			keytimer = 0;	
			if(!isCrouched){
					walker.gravity = 30;
					tryingtostand = false;
					crouch();
			}
			else if(tryingtostand == false){
				stand();
			}
		}
			
  	}
  	if(tryingtostand == true){
  		if(controller.height < 2){
         	// Height grows by 3 and the body rises by 1.1 per second, and walker gravity stays at
         	// zero during the rise.
         	controller.height = controller.height + 3 * Time.deltaTime;
  			Vector3 position = transform.position;
  			position.y = transform.position.y + 1.1f*Time.deltaTime;
  			transform.position = position;
  			walker.gravity = 0;	
  		}else{
  			// Snaps to exactly 2, since the last step can overshoot.
  			controller.height = 2;
  			walker.gravity = 30;
  			tryingtostand = false;
  		}
  	}
}


public void crouch (){
  	controller.height = 0.5f;
  	isCrouched = true;
}

public void stand (){
	if(tryingtostand == false)
  	{
  		isCrouched = false;
  		tryingtostand = true;
  	}
  
}
public void Awake () {
		controller =(CharacterController) GetComponent(typeof(CharacterController));
		walker = (FPSWalker)GetComponent(typeof(FPSWalker));

}
}
