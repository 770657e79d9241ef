/*
 * Plays a button sound on press; requests confirmation on release.
 */
using UnityEngine;

[System.Serializable]
public class ClearBtn : MonoBehaviour {
	
	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		GUI_manager.I.getConfirmation();
	}
}
