/*
 * Lays out the title screen's GUITextures in screen pixels from the manager's padding and button
 * height, swapping in localized textures when the Russian flag is set. Rows stack bottom-up:
 * HighScores and Options share the bottom row, Options or Unlimited takes the second, Play the
 * third, and the title fills the upper half. Each element keeps its texture's aspect ratio by
 * scaling width from height.
 */
using System;
using UnityEngine;



[Serializable]
public class GUI_title_JS : MonoBehaviour{
	
	private float pagging;
	private float maxButtonHeight;
	
	public bool highscoreBtn = true;
	[HideInInspector]
	public bool unlimitedButton;
	
	/// <summary>
	/// Localized replacements indexed as title 0, Play 1, Options 2, HighScores 3, Unlimited 4.
	/// </summary>
	public Texture2D[] rus;
	
	public virtual void Start () {
		unlimitedButton = UserPreferences.I.hasItem("unlimited_time_mode");
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		// Falls back to 10 px when the manager reports zero padding.
		if(pagging ==0)pagging =10;
		setTextures();
	}
	
	public virtual void Update () {
	    if(Input.GetKeyDown(KeyCode.Escape))GUI_manager.I.getQuit();
	}
	
	public virtual void setTextures(){
		float scrW = Screen.width;
		float scrH = Screen.height;
		
		float coeff;
		float width;
		Rect bg;
		
		GUITexture gt = null;
		
		bool inRus = SceneManager.I.ru;
		
		gt = transform.Find("GUI_title_title").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus[0];
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		// The title occupies the top half minus two paddings; at 800x600 with 10 px padding it is
		// 280 high, with its bottom edge at 310.
		float vert = scrH * 0.5f - pagging*2;
		width = vert * coeff;
		bg = new Rect((scrW - width) *0.5f,
			 (scrH*0.5f) + pagging,
			 width,
			 vert);
		gt.pixelInset = bg;
		
		if(highscoreBtn){
			gt = transform.Find("GUI_title_HighScores").gameObject.GetComponent<GUITexture>();
			if (inRus)
				gt.texture = rus[3];
			coeff = (float)gt.texture.width / (float)gt.texture.height;
			width = (maxButtonHeight+pagging)* coeff;
			// Beside a visible Unlimited button, HighScores ends half a padding left of centre and
			// Options starts half a padding right, leaving a padding-wide gap: at width 800 and
			// padding 10, at 395 and 405.
			bg = new Rect(unlimitedButton ? (scrW - pagging) *0.5f - width : (scrW - width) *0.5f,
				 0,
				 width,
				 maxButtonHeight+pagging);
			gt.pixelInset = bg;
		}else{
			gt = transform.Find("GUI_title_HighScores").gameObject.GetComponent<GUITexture>();
			// Hidden by disabling the texture rather than the object, so the GameObject stays
			// active.
			gt.enabled = false;
		}
		
		// With Unlimited shown, Options drops to the bottom row, right of HighScores when that
		// shows, and Unlimited takes the second row; otherwise Options takes the second row.
		if(unlimitedButton){	
	
		gt = transform.Find("GUI_title_Options").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus[2];
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = (maxButtonHeight+pagging)* coeff;
		bg = new Rect(highscoreBtn ? (scrW + pagging) *0.5f : (scrW - width) *0.5f,
			 0,
			 width,
			 maxButtonHeight+pagging);
		gt.pixelInset = bg;
		
		
		gt = transform.Find("GUI_title_Unlimited").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus[4];
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = (maxButtonHeight+pagging)* coeff;
		// The second row starts at button height minus padding, so with height 60 and padding 10
		// it spans 50 to 120 while the bottom row spans 0 to 70.
		bg = new Rect((scrW - width) *0.5f,
			 maxButtonHeight-pagging,
			 width,
			 maxButtonHeight+pagging);
		gt.pixelInset = bg;
		
		}else{
		
		gt = transform.Find("GUI_title_Unlimited").gameObject.GetComponent<GUITexture>();
		gt.enabled = false;
		
		gt = transform.Find("GUI_title_Options").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus[2];
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		width = (maxButtonHeight+pagging)* coeff;
		bg = new Rect((scrW - width) *0.5f,
			 maxButtonHeight-pagging,
			 width,
			 maxButtonHeight+pagging);
		gt.pixelInset = bg;
		
		}
		
		gt = transform.Find("GUI_title_Play").gameObject.GetComponent<GUITexture>();
		if (inRus)
			gt.texture = rus[1];
		coeff = (float)gt.texture.width / (float)gt.texture.height;
		// Play is a padding taller than the other buttons and widens with it by the aspect ratio;
		// with height 60 and padding 10 it spans 100 to 180.
		width = (maxButtonHeight+pagging*2)* coeff;
		bg = new Rect((scrW - width) *0.5f,
			 (maxButtonHeight*2)-(pagging*2),
			 width,
			 maxButtonHeight+pagging*2);
		gt.pixelInset = bg;

	}
	
}
