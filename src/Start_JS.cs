/*
 * Lays out the loading screen: a full-screen fill, a square icon half the screen height that is
 * centred and raised 10 px, and the loading label centred horizontally at the icon's bottom edge.
 */
using System;
using UnityEngine;



[Serializable]
public class Start_JS : MonoBehaviour
{
	public virtual void Start()
	{
		float scrW = Screen.width;
		float scrH = Screen.height;
		print("screen " + scrW + ", " + scrH);
		
		GUITexture gt = transform.Find("fill").gameObject.GetComponent<GUITexture>();
		gt.pixelInset = new Rect(0, 0, scrW, scrH);
		
		GUITexture icon = transform.Find("icon").gameObject.GetComponent<GUITexture>();
		float iconSize = scrH*0.5f;
		// At 800x600 the icon is 300 square at x 250, y 160.
		icon.pixelInset = new Rect((scrW - iconSize)*0.5f, (scrH - iconSize)*0.5f + 10, iconSize, iconSize);
		
		GUIText gui_text = transform.Find("loading").gameObject.GetComponent<GUIText>();
		if(SceneManager.I.ru)
			gui_text.text = "Загрузка";
		gui_text.pixelOffset = new Vector2(scrW*0.5f, gui_text.pixelOffset.y);
		gui_text.pixelOffset = new Vector2(gui_text.pixelOffset.x, icon.pixelInset.y);
	}
}
