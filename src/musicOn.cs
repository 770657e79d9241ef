/*
 * Music-on toggle: hidden at start when sound is off. On release, while visible, it hides itself,
 * shows the no-music sibling and turns sound off.
 */
using UnityEngine;

[System.Serializable]
public class musicOn : MonoBehaviour {
	
	public virtual void  Start (){
		if(!SoundManager.I.soundON) GetComponent<GUITexture>().enabled = false;
	}

	public virtual void  OnMouseDown (){
		SoundManager.I.btn();
	}
	
	public virtual void  OnMouseUp (){
		if(GetComponent<GUITexture>().enabled){
			transform.parent.Find("GUI_Music_noMusic").gameObject.GetComponent<GUITexture>().enabled = true;
			GetComponent<GUITexture>().enabled = false;
			SoundManager.I.setOFF();
		}
	}
}
