/*
 * On each DidPause call, disables every listed behaviour when pausing and re-enables them on
 * resume.
 */
using System;
using UnityEngine;


[Serializable]
public class DisableComponentOnPause : MonoBehaviour {
	
	public MonoBehaviour[] behaviours = null;

	public void DidPause ( bool pause  ){
		foreach(MonoBehaviour behaviour in behaviours){
				behaviour.enabled = !pause;	
		}
	}
}
