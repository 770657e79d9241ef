/*
 * Plays a button sound on press; on release sets ru true and shows the title.
 */
using UnityEngine;

[System.Serializable]
public class rus_btn : MonoBehaviour {
	
	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		SceneManager.I.ru = true;
		GUI_manager.I.getTitle();
	}
}
