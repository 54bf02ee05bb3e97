/*
 * Each frame, casts a ray forward up to RaycastLenght units and plays Door_Open on the hit object
 * if it is tagged "door".
 */
using System;
using UnityEngine;


[Serializable]
public class Door : MonoBehaviour {
	
	public int RaycastLenght = 5;

	public void  Update (){
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(transform.position, transform.forward, out hit, RaycastLenght))
		{
			if(hit.collider.gameObject.tag == "door"){
				   hit.collider.gameObject.animation.Play("Door_Open");
			}
		}

	}
}
