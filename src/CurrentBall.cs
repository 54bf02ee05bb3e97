/*
 * Writes the name of the ball chosen by the saved BallCount (1 to 5) to this TextMesh, starting
 * from the object's name.
 */
using UnityEngine;

[System.Serializable]
public class CurrentBall : MonoBehaviour {
	private string myText;
	private int ballNumber = 0;

	void Awake () {
		myText = name;
	}

void LateUpdate () {

	ballNumber = PlayerPrefs.GetInt("BallCount"); 
	// The text is set before myText updates, so it lags one frame, and a count outside 1 to 5
	// keeps the last name.
	GetComponent<TextMesh>().text = myText;
	if (ballNumber == 1) myText = "Original";
	if (ballNumber == 2) myText = "Lines";
	if (ballNumber == 3) myText = "15 Ball";
	if (ballNumber == 4) myText = "8 Ball";
	if (ballNumber == 5) myText = "Light";
}
}
