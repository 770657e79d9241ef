/*
 * Sizes and places the child pause-button texture once at startup, using the manager's shared
 * margin and button height and the texture's own aspect ratio.
 */
using UnityEngine;

[System.Serializable]
public class GUI_HelpButton_JS : MonoBehaviour{
	private int pagging;
	private GameObject obj0;
	private GUITexture tex0;
	private float maxButtonHeight;
		
	public virtual void  Start (){
		pagging = (int)GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		// A zero margin from the manager falls back to 10, and fractional margins are truncated by
		// the int cast.
		if(pagging==0)pagging = 10;
		
		obj0 = transform.Find("GUI_Pause_Button").gameObject;
		tex0 = (GUITexture)obj0.GetComponent(typeof(GUITexture));
		
		setTex (tex0);
	}
	
	public virtual void  setTex ( GUITexture tex){
		float ratio = (float)tex.texture.width / (float)tex.texture.height;
		Vector2 buttonSize = new Vector2(maxButtonHeight*ratio, maxButtonHeight);
		
		float wScreen = Screen.width;
		float hScreen = Screen.height;
		
		Rect buttonPos = new Rect(pagging, hScreen-pagging-buttonSize.y, buttonSize.x, buttonSize.y);
		tex.pixelInset = buttonPos;
	}
}
