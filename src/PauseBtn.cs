/*
 * Plays a button sound on press; pauses the GUI and scene on release.
 */
using UnityEngine;

[System.Serializable]
public class PauseBtn : MonoBehaviour {
		
	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		GUI_manager.I.getPause();
		SceneManager.I.setPause();
	}
}
