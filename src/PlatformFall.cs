using UnityEngine;

[System.Serializable]
public class PlatformFall : MonoBehaviour {
	// On while the marble respawns.
	public static bool on = false;
}
