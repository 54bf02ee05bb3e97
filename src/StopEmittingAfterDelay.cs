/*
 * Start runs as a coroutine, waits delay seconds, and then turns off the particle emitter's
 * emission.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class StopEmittingAfterDelay : MonoBehaviour {
	
	public float delay = 0.1f;

	public IEnumerator Start () {
		yield return new WaitForSeconds(delay);
		particleEmitter.emit = false;
	}
}
