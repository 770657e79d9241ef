/*
 * Plays the decline sound on press; triggers the manager's cancelation on release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_confirmation_X_btn : MonoBehaviour {
	
	public virtual void  OnMouseDown (){
		SoundManager.I.decline();
	}
	
	public virtual void  OnMouseUp (){
		GUI_manager.I.getCancelation();
	}
}
