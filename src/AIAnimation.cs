/*
 * Sets up legacy animation clips at start; SetSpeed then cross-fades to run or idle by comparing
 * speed to minimumRunSpeed.
 */
using System;
using UnityEngine;


[Serializable]
public class AIAnimation : MonoBehaviour {
	
	public float minimumRunSpeed = 1.0f;
	
	public void  Start (){
		animation.wrapMode = WrapMode.Loop;
		animation["shoot"].wrapMode = WrapMode.Once;
		animation["idle"].layer = -1;
		animation["walk"].layer = -1;
		animation["run"].layer = -1;
		animation.Stop();
	}
	
	public void  SetSpeed ( float speed  ){
		// The comparison is strict, so a speed exactly equal to minimumRunSpeed plays idle.
		if (speed > minimumRunSpeed)
			animation.CrossFade("run");
		else
			animation.CrossFade("idle");
	}
}
