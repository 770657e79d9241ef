/*
 * At startup, lays out both music toggle textures (off and on) at the same spot. They are three
 * quarters of the shared button height tall and inset by the margin from the right edge and from
 * the screen-height edge.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Music_JS : MonoBehaviour {
	
	private float pagging;
	private	GUITexture tex0;
	private	GUITexture tex1;
	private float maxButtonHeight;

	
	

	public virtual void  Start (){
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		if(pagging==0)pagging = 10;
		
		tex0 = transform.Find("GUI_Music_noMusic").gameObject.GetComponent<GUITexture>();
		tex1 = transform.Find("GUI_Music_music").gameObject.GetComponent<GUITexture>();
		
		setTex (tex0);
		setTex (tex1);
	}
	
	public virtual void  setTex ( GUITexture tex){
		float ratio = (float)tex.texture.width / (float)tex.texture.height;
		// Example: button height 80 and a 2:1 texture give a 120 by 60 button.
		Vector2 buttonSize = new Vector2(maxButtonHeight*0.75f*ratio, maxButtonHeight*0.75f);
		
		float wScreen = Screen.width;
		float hScreen = Screen.height;
		
		Rect buttonPos = new Rect(wScreen-pagging-buttonSize.x, hScreen-pagging-buttonSize.y, buttonSize.x, buttonSize.y);
		tex.pixelInset = buttonPos;
	}
}
