/*
 * Lays out the pause panel centred on the screen. On Escape it resumes the game through
 * GUI_manager.I.getUnpause and then SceneManager.I.setPlay, the same pair that ResumeBtn calls.
 */
using UnityEngine;

public class GUI_pause_JS : MonoBehaviour
{
	private float pagging;
	private float maxButtonHeight;

	public Texture2D[] rus;

	public void Start ()
	{
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;

		setTextures ();
	}

	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GUI_manager.I.getUnpause();
			SceneManager.I.setPlay();
		}
	}

	public void setTextures ()
	{
		float scrW = Screen.width;
		float scrH = Screen.height;

		float ar,ws,h;
		Rect r;
		GUITexture gt;
		
		bool ru = SceneManager.I.ru;
		
		//Background
		gt = transform.Find("GUI_pause_bg").gameObject.GetComponent<GUITexture>();

		h = maxButtonHeight * 3;
		ws = scrW * 0.5f;
		// The panel is half the screen wide and three buttons tall plus pagging.
		r = new Rect ((scrW - ws) * 0.5f, (scrH - h) * 0.5f, ws, h + pagging);
		gt.border = new RectOffset(32,32,32,32);
		gt.pixelInset = r;

		Rect r2 = r;

		//Resume
		gt = transform.Find("GUI_pause_resume").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[1];
		
		ar = (float)gt.texture.width / (float)gt.texture.height;
		
		h = maxButtonHeight;
		ws = h * ar;
		// Resume sits 1.5 thirds of the panel above its bottom and menu sits half a third above
		// it; e.g. a panel height of 300 puts menu at y+50 and resume at y+150.
		r = new Rect ((scrW - ws) * 0.5f, r2.y + r2.height/3*1.5f, ws, h);
		gt.pixelInset = r;

		//Menu
		gt = transform.Find("GUI_pause_menu").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[0];
		
		ar = (float)gt.texture.width / (float)gt.texture.height;
		
		h = maxButtonHeight;
		ws = h * ar;
		r = new Rect ((scrW - ws) * 0.5f, r2.y + r2.height/3*0.5f, ws, h);
		gt.pixelInset = r;
	}
}
