/*
 * Menu button that swaps between two colours on hover and plays an enter sound. On release it
 * either hides one menu panel, shows another and plays a click sound, or, when level is set, fades
 * into scene index 2.
 */
using UnityEngine;

public class OnMouseClicking : MonoBehaviour {
public Color textColor = Color.black; 
public Color textColor2 = Color.black; 
public GameObject turnOff; 
public GameObject turnOn; 
public bool level = false;
public AudioClip enterAudio; 
public AudioClip clickAudio; 
AudioSource EnterAudio = null; 
AudioSource ClickAudio = null; 

public void Start () { 
GetComponent<Renderer>().material.color = textColor2;   

// Separate sources for the enter and click clips mean that starting one sound does not cut off the
// other.
EnterAudio = gameObject.AddComponent("AudioSource") as AudioSource; 
EnterAudio.loop = false; 
EnterAudio.playOnAwake = false; 
EnterAudio.clip = enterAudio; 
EnterAudio.volume = 1.0f; 

ClickAudio = gameObject.AddComponent("AudioSource") as AudioSource; 
ClickAudio.loop = false; 
ClickAudio.playOnAwake = false; 
ClickAudio.clip = clickAudio; 
ClickAudio.volume = 1.0f; 


}

public void OnMouseEnter() { 
GetComponent<Renderer>().material.color = textColor; 
EnterAudio.Play();
}
 
public void OnMouseExit() { 
GetComponent<Renderer>().material.color = textColor2; 

}

public void OnMouseUp() { 

    if (level == false) { 
    
    // The order matters if this button sits inside turnOff: the panel is hidden first, then the
    // replacement is shown.
    turnOff.SetActiveRecursively(false); 
    turnOn.SetActiveRecursively(true); 
    ClickAudio.Play();
    // Resets to the idle colour, because the hover colour set on enter would otherwise stay until
    // the next mouse exit.
    GetComponent<Renderer>().material.color = textColor2;
    }
    else LevelLoadFade.FadeAndLoadLevel (2, Color.white ,1.0f);  
    }
}
