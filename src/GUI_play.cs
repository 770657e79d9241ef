/*
 * Builds the level-select screen in Start, after calling UserControl.I.endGame. It places the
 * score badge (hidden in unlimited mode) and the back and shop buttons. It then instantiates one
 * levelPlace per entry in the user's level list and copies each Level onto that copy's
 * GUI_play_place. The copies go to SlideScript, which sets their pixelInset in a horizontal strip.
 * Only after that does each place's init run, because init reads that inset. Escape returns to the
 * title screen.
 */
using UnityEngine;

public class GUI_play : MonoBehaviour
{
	public GameObject levelPlace;

	private Level[] levels;
	private GameObject[] objects_;

	private float maxButtonHeight;
	private float pagging;

	private GUIText scoreText;

	private SlideScript slideScript;

	public Texture2D[] rus;

	public void Start ()
	{
		UserControl.I.endGame ();

		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		pagging = GUI_manager.I.pagging;

		levels = UserPreferences.I.userPrefs.levelObjects;
		
		slideScript = GetComponent<SlideScript> ();

		float scrW = Screen.width;
		float scrH = Screen.height;
		
		float ar,ws,h;
		Rect r;
		GUITexture gt;

		bool ru = SceneManager.I.ru;
		bool ul = SceneManager.I.unlimitedMode;

		if (ul) {
			gt = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUITexture>();
			gt.enabled = false;
			// The score text lives on the same object as the badge, so both are switched off
			// together.
			scoreText = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUIText>();
			scoreText.enabled = false;
		} else {
			gt = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUITexture>();
			gt.enabled = true;
			
			ar = (float)gt.texture.width / (float)gt.texture.height;
			
			h = maxButtonHeight * 0.5f;
			ws = h * ar;
			r = new Rect ((scrW - ws) * 0.5f, scrH - pagging - h, ws, h);
			gt.pixelInset = r;
			
			scoreText = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUIText>();
			scoreText.enabled = true;
			// Font is three quarters of the badge height, floored (a badge 50 tall gives 37), and
			// the text starts 0.4 badge heights right of its centre.
			scoreText.fontSize = (int)Mathf.Floor(h * 0.75f);
			Vector2 offset = scoreText.pixelOffset;
			offset.x = r.x+r.width*0.5f+r.height*0.4f;
			offset.y = r.y;
			scoreText.pixelOffset = offset;
			scoreText.text = UserPreferences.I.getTotal().ToString();
		}

		//back
		gt = transform.Find("GUI_play_back").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[0];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		h = maxButtonHeight + pagging;
		ws = h * ar;
		r = new Rect ((scrW - ws) * 0.5f, 0, ws, h);
		gt.pixelInset = r;

		//shop
		gt = transform.Find("GUI_play_shop").gameObject.GetComponent<GUITexture>();
		if (ru) gt.texture = rus[1];

		ar = (float)gt.texture.width / (float)gt.texture.height;

		h = maxButtonHeight + pagging;
		ws = h * ar;
		// The shop button's bottom is at maxButtonHeight minus pagging, above the back button's
		// base.
		r = new Rect ((scrW - ws) * 0.5f, maxButtonHeight - pagging, ws, h);
		gt.pixelInset = r;

		//levels objects
		objects_ = new GameObject[levels.Length];

		// m is both the array index and the num that GUI_play_startBtn later passes to getUnlock.
		int m = 0;

		foreach (Level lvl in levels) {

			GameObject levelObject = (GameObject)Instantiate (levelPlace);
			levelObject.transform.parent = gameObject.transform;

			GUI_play_place pl = levelObject.GetComponent<GUI_play_place>();

			if (ru) levelObject.GetComponent<GUITexture>().texture = lvl.iconRU;
			else levelObject.GetComponent<GUITexture>().texture = lvl.icon;

			pl._name = lvl._name;
			pl.condition = lvl.condition;
			pl.score = lvl.score;
			pl.@lock = lvl.@lock;
			pl.time_ = lvl.time_;
			pl.num = m;
			pl.dummy = lvl.dummy;

			// Unlimited mode swaps in the unlimited description and flags the place, so it shows
			// best time instead of best score.
			if (ul) {
				if (ru) pl.desc = lvl.unlimitedDescriptionRU;
				else pl.desc = lvl.unlimitedDescription;
				pl.unlimitedMode = true;
			} else {
				if (ru) pl.desc = lvl.descriptRU;
				else pl.desc = lvl.descript;
			}

			objects_[m] = levelObject;

			m++;
		}

		slideScript.objects_ = objects_;
		// The strip starts two buttons plus pagging up and ends one button below the screen top,
		// e.g. from 210 to 700 on an 800 high screen with button 100 and pagging 10.
		slideScript.touchRect = new Rect(0,maxButtonHeight*2+pagging,scrW,scrH-maxButtonHeight*3-pagging);

		slideScript.init ();

		// init runs only after slideScript.init(), because it derives its layout from the
		// pixelInset set there.
		foreach (GameObject lO in objects_) {
			GUI_play_place pl = lO.GetComponent<GUI_play_place>();
			pl.init ();
		}
	}

	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) GUI_manager.I.getTitle();
	}
}
