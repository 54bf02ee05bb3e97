using UnityEngine;

public class LockMouse : MonoBehaviour {

	/// <summary>
	/// Unity does not call Main on a C# script, so this runs only if called explicitly.
	/// </summary>
	void Main () {
		Screen.lockCursor = false;
	}
}
