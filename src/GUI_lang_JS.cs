/*
 * Lays out a language picker at startup: the two language buttons go side by side around the
 * screen center, then the background is sized around them. Escape returns to the title screen
 * through the manager.
 */
using UnityEngine;

[System.Serializable]
public class GUI_lang_JS : MonoBehaviour {

	private float pagging;
	private float maxButtonHeight;
	private GUIText firstLine;
	private GUIText secondLine;

	
	

	public virtual void  Start (){
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		setTextures();
	}
	
	public virtual void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape))GUI_manager.I.getTitle();
	}
	
	public virtual void  setTextures (){
		
		float x = Screen.width;
		float y = Screen.height;
		
		float sourceX = x*0.5f;
		float sourceY = y*0.5f;
		
		float tmp = 0;	//выделено под реальную пропорцию текстуры
		float nWidth = 0;
		float backgroundWidth = 0;
		
		Rect tmpPos;
		
		GUITexture tmpObj = null;
		
		tmpObj = transform.Find("GUI_lang_ru").gameObject.GetComponent<GUITexture>();
		tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
		backgroundWidth = maxButtonHeight*1.5f;
		
		nWidth = backgroundWidth*tmp;
		
		// The left button ends one margin left of center and the right button starts one margin
		// right of it; both are 1.5 button heights tall.
		tmpPos = new Rect(sourceX-pagging-nWidth,sourceY-backgroundWidth*0.5f+pagging,nWidth,backgroundWidth);
		tmpObj.pixelInset = tmpPos;
		
		
		
		
		tmpObj = transform.Find("GUI_lang_uk").gameObject.GetComponent<GUITexture>();
		tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
		backgroundWidth = maxButtonHeight*1.5f;
		
		nWidth = backgroundWidth*tmp;
		
		tmpPos = new Rect(sourceX+pagging,sourceY-backgroundWidth*0.5f+pagging,nWidth,backgroundWidth);
		tmpObj.pixelInset = tmpPos;
		
		
		
		
		tmpObj = transform.Find("GUI_lang_bg").gameObject.GetComponent<GUITexture>();
		
		// The background size comes from the second button's rectangle, so this must run after
		// both buttons are placed and relies on them sharing its width.
		backgroundWidth = tmpPos.height + pagging * 2;
		// Example: buttons 90 wide and margin 10 give a background 240 wide.
		nWidth = tmpPos.width*2 + pagging*6;

		tmpPos = new Rect((x-nWidth)*0.5f, (y-backgroundWidth)*0.5f+pagging*0.5f,nWidth,backgroundWidth+pagging);
		tmpObj.border = new RectOffset(32,32,32,32);
		tmpObj.pixelInset = tmpPos;
	}
}
