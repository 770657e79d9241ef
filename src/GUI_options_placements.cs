/*
 * Lays out the options screen once, in Start. It reads the button height and pagging from
 * GUI_manager.I, then sizes each child found by name so that its width follows its texture's
 * aspect ratio. When SceneManager.I.ru is set, textures are swapped for entries of rus first, so
 * the widths follow the swapped images. The background rect anchors the two titles and the slider
 * rows, and those rows anchor the bars and touch areas handed to GUI_options_JS. options.init()
 * runs last, after all four of those values are filled in.
 */
using UnityEngine;

public class GUI_options_placements : MonoBehaviour
{
	private string controlScheme;
	private float maxButtonHeight;
	private float pagging;
	private GUI_options_JS options;

	public Texture2D[] rus;

	public void Start ()
	{
		controlScheme = SceneManager.I.controlScheme;

		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		pagging = GUI_manager.I.pagging;

		options = GetComponent<GUI_options_JS>();

		float scrW = Screen.width;
		float scrH = Screen.height;

		float ar,ws,h;
		Rect r2;
		GUITexture gt;

		bool ru = SceneManager.I.ru;

		//BackBtn
		gt = transform.Find("GUI_options_BackBtn").gameObject.GetComponent<GUITexture>();
		// rus is indexed 0 to 5 in this method, so with ru set it needs six textures; each swap
		// comes before the aspect ratio is read.
		if (ru) gt.texture = rus[0];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		// The back button is one pagging taller than the others and sits centred on the bottom
		// edge; e.g. button 100, pagging 10 and a 2:1 texture give 220 by 110.
		ws = (maxButtonHeight + pagging) * ar;
		r2 = new Rect ((scrW - ws)*0.5f,0,ws,maxButtonHeight + pagging);
		gt.pixelInset = r2;

		//Control
		float k2 = 0.8f;
		//Control Style
		gt = transform.Find("GUI_options_controlCat").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[4];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		// k2 makes both control buttons 80% of button height, and both get the same rect at the
		// right; conrolCat and conrolClassic keep only one of them visible.
		ws = maxButtonHeight * k2 * ar;
		r2 = new Rect (scrW - ws - pagging,pagging + pagging*k2*0.5f,ws,maxButtonHeight * k2);
		gt.pixelInset = r2;

		gt = transform.Find("GUI_options_controlClassic").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[5];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * k2 * ar;
		r2 = new Rect (scrW - ws - pagging,pagging + pagging*k2*0.5f,ws,maxButtonHeight * k2);
		gt.pixelInset = r2;

		GUIText gtt = transform.Find("GUI_options_controlTitle").gameObject.GetComponent<GUIText>();
		if (ru) gtt.text ="Тип управления:";
		else gtt.text ="Tap to change control scheme";
		// Font is a quarter of that button's height, rounded (80 gives 20), and the title is
		// centred one font size above the button's top.
		int ff = (int)Mathf.Round(r2.height*0.25f);
		gtt.fontSize = ff;
		Vector2 offset = gtt.pixelOffset;
		offset.x = r2.x+r2.width*0.5f;
		offset.y = r2.y+r2.height+ff;
		gtt.pixelOffset = offset;

		//ClearBtn
		gt = transform.Find("GUI_options_ClearBtn").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[3];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * ar;
		r2 = new Rect (pagging,pagging,ws,maxButtonHeight);
		gt.pixelInset = r2;

		//Background
		gt = transform.Find("GUI_options_bg").gameObject.GetComponent<GUITexture>();

		// The background is three fifths of the screen wide and four buttons tall, with its top
		// half a button below the screen top; e.g. 1000 by 800 with button 100 gives x 200, width
		// 600, y 350, height 400.
		h = maxButtonHeight * 4;
		ws = scrW / 5f * 3f;
		r2 = new Rect ((scrW - ws) * 0.5f, scrH - maxButtonHeight*0.5f - h, ws, h);
		// The 32 pixel border keeps the edges of the stretched background from scaling.
		gt.border = new RectOffset(32,32,32,32);
		gt.pixelInset = r2;

		// The rows below hang from the background's top edge at 1.25, 2, 3.25 and 4 button
		// heights, so the second slider row ends at the background's bottom.
		Rect r = r2;

		//Title 1
		gt = transform.Find("GUI_options_title1").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[1];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * ar;
		r2 = new Rect ((scrW - ws) * 0.5f, r.y + r.height - maxButtonHeight*1.25f, ws, maxButtonHeight);
		gt.pixelInset = r2;

		//Slider bg 1
		gt = transform.Find("GUI_options_slider1").gameObject.GetComponent<GUITexture>();

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * ar;
		r2 = new Rect ((scrW - ws) * 0.5f, r.y + r.height - maxButtonHeight*2, ws, maxButtonHeight);
		gt.pixelInset = r2;

		options.slider1 = gt;

		Rect r3 = r2;

		//Title 2
		gt = transform.Find("GUI_options_title2").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[2];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * ar;
		r2 = new Rect ((scrW - ws) * 0.5f, r.y + r.height - maxButtonHeight*3.25f, ws, maxButtonHeight);
		gt.pixelInset = r2;

		//Slider bg 2
		gt = transform.Find("GUI_options_slider2").gameObject.GetComponent<GUITexture>();

		ar = (float)gt.texture.width / (float)gt.texture.height;

		ws = maxButtonHeight * ar;
		r2 = new Rect ((scrW - ws) * 0.5f, r.y + r.height - maxButtonHeight*4, ws, maxButtonHeight);
		gt.pixelInset = r2;

		options.slider2 = gt;

		Rect r4 = r2;

		//Sliders
		//1
		gt = transform.Find("GUI_options_sliderbar1").gameObject.GetComponent<GUITexture>();

		// The bar is one button narrower than the background and 40% of a button tall, with its
		// bottom 20% of a button above the row's bottom; e.g. width 600 and button 100 give a bar
		// 500 by 40.
		ws = r.width - maxButtonHeight;
		h = maxButtonHeight*0.4f;
		r2 = new Rect ((scrW - ws) * 0.5f, r3.y + h*0.5f, ws, h);
		gt.pixelInset = r2;

		// The touch area reaches half a button past each bar end, so it spans exactly the
		// background's width and the full slider row.
		options.touchRect1 = new Rect(r2.x - maxButtonHeight*0.5f,r3.y,ws + maxButtonHeight,r3.height);

		//2
		gt = transform.Find("GUI_options_sliderbar2").gameObject.GetComponent<GUITexture>();

		ws = r.width - maxButtonHeight;
		h = maxButtonHeight*0.4f;
		r2 = new Rect ((scrW - ws) * 0.5f, r4.y + h*0.5f, ws, h);
		gt.pixelInset = r2;

		options.touchRect2 = new Rect(r2.x - maxButtonHeight*0.5f,r4.y,ws + maxButtonHeight,r4.height);

		options.init ();
	}
}
