/*
 * Positions every part of the unlock popup from the screen size, the manager's button height and
 * padding, and the level icon's aspect ratio, then fills the text for either a shortfall or the
 * unlimited-mode message. The icon, buy button and background are placed first because the text
 * rows are sized from the gap between the icon and the buy button.
 */
using System;
using UnityEngine;



[Serializable]
public class GUI_unlock_placements : MonoBehaviour
{

	
	private GUI_manager guiManager;
	
	private float maxButtonHeight;
	
	private float pagging;
	
	public Texture2D rus;
	
	public virtual void init(int num, bool unlimitedMode, Texture2D texx)
	{
		GUITexture gt = null;
		bool inRus = SceneManager.I.ru;

		float coeff = 0;
		float height = 0;
		float width = 0;
		Rect r;
		
		guiManager = GUI_manager.I;
		maxButtonHeight = guiManager.maxButtonHeight;
		pagging = guiManager.pagging;
		
		
		float scrW = Screen.width;
		float scrH = Screen.height;
		
		
		gt = transform.Find("GUI_unlock_icon").gameObject.GetComponent<GUITexture>();
		
		gt.texture = texx;
		
		// The icon gets the height left after three button heights and a padding, its top two
		// paddings below the screen top; at 600 high, button 60 and padding 10, it is 410 high at
		// y 170.
		height = scrH-(maxButtonHeight*3)-pagging;
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = height * coeff;
		Rect iconRect = new Rect((scrW - width) *0.5f,
			 (scrH)-pagging*2-height,
			 width,
			 height);
		gt.pixelInset = iconRect;
		
		
		gt = transform.Find("GUI_unlock_buy").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus;
		height = maxButtonHeight;
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = height * coeff;
		Rect buyRect = new Rect((scrW - width) *0.5f,
			 (maxButtonHeight*0.5f),
			 width,
			 height);
		gt.pixelInset = buyRect;
		
		
		
		gt = transform.Find("GUI_unlock_bg").gameObject.GetComponent<GUITexture>();
		// 32-pixel borders keep the background's edges unscaled when it is stretched.
		gt.border = new RectOffset(32, 32, 32, 32);
		width = buyRect.width;
		height = scrH-(maxButtonHeight*0.5f)-pagging;
		Rect popupRect = new Rect((scrW - width) *0.5f,
			 (maxButtonHeight*0.5f),
			 width,
			 height);
		gt.pixelInset = popupRect;
		
		
		gt = transform.Find("GUI_unlock_X").gameObject.GetComponent<GUITexture>();
		height = maxButtonHeight;
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = height *coeff;
		// The close button's right 20% overhangs the background's right edge, and its top aligns
		// with the background's top.
		r = new Rect(popupRect.x+popupRect.width-(width*0.8f),
			popupRect.y+popupRect.height-height,
			width,
			height);
		gt.pixelInset = r;
		
		
		
		// Continuing the example, the buy button's top is at 90, so the gap is 80, rows are 24
		// high and the font size is 19.
		var gap = iconRect.y-buyRect.y-buyRect.height;
		var rowHeight = gap * 0.3f;
		int fontSize = (int)Mathf.Round(rowHeight*0.8f);
		
		float centerX = popupRect.x+popupRect.width*0.5f;
		float colTop = iconRect.y;
		GUIText gui_text = null;
		
		gui_text = transform.Find("GUI_unlock_firstText").gameObject.GetComponent<GUIText>();
		gui_text.fontSize = fontSize;
		// pixelOffset is rebuilt one axis at a time, so each assignment keeps the other
		// coordinate.
		gui_text.pixelOffset = new Vector2(centerX, gui_text.pixelOffset.y);
		gui_text.pixelOffset = new Vector2(gui_text.pixelOffset.x, colTop);
		if(!unlimitedMode){
		
		if (inRus)
			gui_text.text = "Не хватает";
		else 
			gui_text.text = "You are missing";
		
		gui_text = transform.Find("GUI_unlock_conditionText").gameObject.GetComponent<GUIText>();
		gui_text.fontSize = (int)(fontSize*1.2f);
		gui_text.pixelOffset = new Vector2(centerX, gui_text.pixelOffset.y);
		gui_text.pixelOffset = new Vector2(gui_text.pixelOffset.x, colTop-rowHeight);
		
		UserPreferences user = UserPreferences.I;
		// Shows how far the player's total falls short of the level's condition; a total already
		// past it gives a negative number.
		int missing = user.levels[num].condition-user.getTotal();
		gui_text.text = missing.ToString();
		
		gt = transform.Find("GUI_unlock_coin").gameObject.GetComponent<GUITexture>();
		height = rowHeight;
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = height * coeff;
		// The coin icon sits one button height in from the background's right edge, with its top
		// on the condition text's row.
		r = new Rect(popupRect.x + popupRect.width-maxButtonHeight,
			 gui_text.pixelOffset.y-height,
			 width,
			 height);
		gt.pixelInset = r;
		
		
		gui_text = transform.Find("GUI_unlock_secondText").gameObject.GetComponent<GUIText>();
		gui_text.fontSize = fontSize;
		gui_text.pixelOffset = new Vector2(centerX, gui_text.pixelOffset.y);
		gui_text.pixelOffset = new Vector2(gui_text.pixelOffset.x, colTop-(rowHeight*2));
		if (inRus)
			gui_text.text = "что бы открыть уровень.";
		else 
			gui_text.text = "to unlock this level.";
		
		} else {
		
		if (inRus)
			gui_text.text = "\n" + "Что бы открыть" + "\n" + "сыграйте в предыдущий."; 
		else 
			gui_text.text = "\n" + "Complete previous" + "\n" + "level to unlock.";
		// In unlimited mode the first text carries the whole message, so the other rows and the
		// coin are deactivated.
		transform.Find("GUI_unlock_secondText").gameObject.SetActive(false);
		
		transform.Find("GUI_unlock_coin").gameObject.SetActive(false);
		transform.Find("GUI_unlock_conditionText").gameObject.SetActive(false);
		
		}
	}
}
