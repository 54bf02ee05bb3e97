/*
 * Keeps the chosen ball index and the highest level index reached in static fields that survive
 * scene loads and that other scripts read. Awake restores both from PlayerPrefs, and LateUpdate
 * writes them back every frame. After each level load that has a "Start"-tagged object, it spawns
 * the chosen marble prefab.
 */
using UnityEngine;

public class MainController : MonoBehaviour {
	/// <summary>
	/// Picks which of the five marble prefabs is spawned; any value outside 1 to 5 spawns nothing.
	/// </summary>
	public static int number = 1;
	public static int lvlCount = 0;
	public GameObject marble;
	public GameObject marble2;
	public GameObject marble3;
	public GameObject marble4;
	public GameObject marble5;

	// Use this for initialization
	public void Awake(){

	DontDestroyOnLoad(gameObject);
	LoadPrefs();
	}

	public void OnLevelWasLoaded () {     
		if(GameObject.FindWithTag("Start")) { 
		// Only the StartPoint's rotation is used; the marble always spawns at the world origin.
		Transform trans = GameObject.FindWithTag("StartPoint").transform;
		if (number == 1) Instantiate(marble,Vector3.zero,trans.rotation); 
		else if (number ==2) Instantiate(marble2,Vector3.zero,trans.rotation); 
		else if (number ==3) Instantiate(marble3,Vector3.zero,trans.rotation);
		else if (number ==4) Instantiate(marble4,Vector3.zero,trans.rotation); 
		else if (number ==5) Instantiate(marble5,Vector3.zero,trans.rotation);
		}
	}
	
	public void Update () {
	// Climbs by one per frame until it matches the loaded level index and never decreases, so
	// loading level 3 from a count of 1 takes two frames.
	if (lvlCount < Application.loadedLevel) lvlCount+=1;
	}
	
	public void LateUpdate() {
	PlayerPrefs.SetInt("LevelAmount",lvlCount);
	PlayerPrefs.SetInt("BallCount", number);
	}
	
public void LoadPrefs() {
	if (PlayerPrefs.HasKey("LevelAmount")) lvlCount=PlayerPrefs.GetInt("LevelAmount");
		else lvlCount = 0;
		if(PlayerPrefs.HasKey("BallCount")) number = PlayerPrefs.GetInt("BallCount"); 
		}
}
