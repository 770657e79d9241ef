/*
 * Plays the accept sound on press; triggers the manager's accept on release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_confirmation_OK_btn : MonoBehaviour {
	
	public virtual void  OnMouseDown (){
		SoundManager.I.accept();
	}
	
	public virtual void  OnMouseUp (){
		GUI_manager.I.getAccept();
	}
}
