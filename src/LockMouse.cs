/*
 * Unlocks the mouse cursor when its scene starts.
 */
using UnityEngine;

public class LockMouse : MonoBehaviour {

	void Start () {
		Screen.lockCursor = false;
	}
}
