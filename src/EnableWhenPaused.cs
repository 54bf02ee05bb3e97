/*
 * DidPause enables target while paused and disables it on resume.
 */
using System;
using UnityEngine;


[Serializable]
public class EnableWhenPaused : MonoBehaviour {
	
	public MonoBehaviour target = null;
	
	public void DidPause ( bool  pause   ){
		target.enabled = pause;
	}
}
