/*
 * Plays a button sound on press; returns to the title on release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_options_backBtn : MonoBehaviour {
		
	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		GUI_manager.I.getTitle();
	}
}
