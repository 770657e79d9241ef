/*
 * Plays a button sound on press; on release sets ru false and shows the title.
 */
using UnityEngine;

[System.Serializable]
public class uk_btn : MonoBehaviour {
	
	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		SceneManager.I.ru = false;
		GUI_manager.I.getTitle();
	}
}
