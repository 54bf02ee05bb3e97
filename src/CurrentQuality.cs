/*
 * Each frame writes QualitySettings.currentLevel as text to this TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class CurrentQuality : MonoBehaviour {
void LateUpdate () {
GetComponent<TextMesh>().text = QualitySettings.currentLevel.ToString();
}
}
