/*
 * A button starts a 32-connection server on port 25002 and registers it with the master server.
 */
using UnityEngine;

[System.Serializable]
public class network : MonoBehaviour {
	void OnGUI () {
		if (GUILayout.Button ("Start Server")) {
			Network.useNat = !Network.HavePublicAddress ();
			Network.InitializeServer (32, 25002);
			MasterServer.RegisterHost ("MyUniqueGameType", "JohnDoes game", "l33t game for all"); 
		}
	}
}
