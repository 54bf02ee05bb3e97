/*
 * Acts as a clickable menu entry: hovering tints it and plays its own sound, and releasing the
 * mouse over it locks the cursor and passes one or more scene names to
 * LevelLoadFade.FadeAndLoadLevel. The scene names come from the level flags set in the Inspector.
 */
using UnityEngine;

public class Level_Choose : MonoBehaviour {
		
		public Color textColor = Color.black;
		public bool Training = false;
		public bool Level1 = false;
		public bool Level2 = false;
		public bool Level3 = false;
		public bool Level4 = false;
		public bool Level5 = false;
		public bool Level6 = false;
		public bool Level7 = false;
		public bool Level8 = false;
		
		/// <summary>
		/// The sound plays only if the object has an AudioSource, and it is not restarted while it
		/// is still playing.
		/// </summary>
		void OnMouseEnter () {
			renderer.material.color=textColor;
			if (audio) {
				if (!audio.isPlaying)
					audio.Play ();
				audio.loop = false;
			}
		}
		
		void OnMouseExit () {
			// Sets the colour to white rather than to the colour the object had before.
			renderer.material.color = Color.white;
		}

		void OnMouseUp () {
			// The cursor is locked before loading; LockMouse unlocks it when a scene starts.
			Screen.lockCursor = true;
			if (Training){
				LevelLoadFade.FadeAndLoadLevel( "Level_Training", Color.white, 1);
			}
			if (Level1){
				LevelLoadFade.FadeAndLoadLevel( "Level_1", Color.white, 1);
			}
			if (Level2){
				LevelLoadFade.FadeAndLoadLevel( "Level_2", Color.white, 1);
			}
			if (Level3){
				LevelLoadFade.FadeAndLoadLevel( "Level_3", Color.white, 1);
			}
			if (Level4){
				LevelLoadFade.FadeAndLoadLevel( "Level_4", Color.white, 1);
			}
			if (Level5){
				LevelLoadFade.FadeAndLoadLevel( "Level_5", Color.white, 1);
			}
			if (Level6){
				LevelLoadFade.FadeAndLoadLevel( "Level_6", Color.white, 1);
			}
			if (Level7){
				LevelLoadFade.FadeAndLoadLevel( "Level_7", Color.white, 1);
			}
			if (Level8){
				LevelLoadFade.FadeAndLoadLevel( "Level_8", Color.white, 1);
			}
		}
	}
