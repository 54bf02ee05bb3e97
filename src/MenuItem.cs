/*
 * Level-select button whose GameObject name is a zero-based number. It is enabled once that number
 * plus one is no higher than MainController.lvlCount. An enabled button changes colour and plays a
 * sound on hover, and on release either fades into the matching level or quits.
 */
using UnityEngine;
 
public class MenuItem : MonoBehaviour {
 
    public bool IsQuitButton = false;
    public Color textColor = Color.black;
    public Color textColor2 = Color.black;
    public bool activated = false;
    public AudioClip enterAudio;
    AudioSource EnterAudio = null;
 
   public void Start () {
    // For example, the name "2" gives 3, which unlocks once lvlCount reaches 3; int.Parse throws
    // if the name is not an integer.
    int num = int.Parse(name) + 1;
    
    if (num == MainController.lvlCount || num < MainController.lvlCount) activated = true;
    
    // Locked buttons get nearly transparent black, and the hover and click handlers ignore them.
    if (activated == true) GetComponent<Renderer>().material.color = textColor2;
    else GetComponent<Renderer>().material.color = new Color (0,0,0,0.2f);
    
    // The hover sound gets its own AudioSource, created at runtime with the assigned clip.
    EnterAudio = gameObject.AddComponent("AudioSource") as AudioSource; 
    EnterAudio.loop = false; 
    EnterAudio.playOnAwake = false; 
    EnterAudio.clip = enterAudio; 
    EnterAudio.volume = 1.0f; 

    }
    
    public void OnMouseEnter() {
    if (activated == true) {
    GetComponent<Renderer>().material.color = textColor; 
    EnterAudio.Play();
    }
    }
    
    public void OnMouseExit() {
    if (activated == true) GetComponent<Renderer>().material.color = textColor2;
    }
    
    public void OnMouseUp() {
    if (activated == true) {
    // The same name-plus-one value is used as the build index passed to the fade loader.
    int num = int.Parse(name) + 1;


    if (IsQuitButton)    { 
       // Quit the application
       Application.Quit();
    }    else LevelLoadFade.FadeAndLoadLevel (num, Color.white ,1.0f);
    }

    }
}
