/*
 * On any trigger entry, fades this object out over half a second, then destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyOnContact : MonoBehaviour {
	IEnumerator OnTriggerEnter () {
		iTween.FadeTo(gameObject, 0, 0.5f);
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
}
}
