/*
 * Holds one level's data, copied in by GUI_play, and draws its overlay: a lock image for locked or
 * dummy levels, plus a text showing the description, best score or best time. init must run after
 * SlideScript has placed the icon, since all positions come from the icon's pixelInset. Update
 * then shifts the text and lock by however far the icon moved since the last frame.
 */
using UnityEngine;

public class GUI_play_place : MonoBehaviour
{
	public string _name;
	public int score;
	public bool @lock;
	public string[] desc;
	public int condition;
	public float time_;
	public int num;
	public bool dummy;
	
	public bool unlimitedMode;

	private Rect inset;

	private GUITexture lockTexture;
	private GUIText lockText;
	private GUITexture itemTexture;

	private float oldX;

	public void Start ()
	{
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		// With zero scale, the GUITexture's size comes only from pixelInset.
		transform.localScale = Vector3.zero;
	}

	public void init ()
	{
		//Level data icons
		itemTexture = gameObject.GetComponent<GUITexture>();
		Rect r = itemTexture.pixelInset;

		float w = r.width;
		float h = r.height;
		float x = r.x;
		float y = r.y;

		bool ru = SceneManager.I.ru;

		oldX = x;

		//Lock info
		float hh = h / 3f;

		GameObject textObj = transform.Find("DescText").gameObject;
		lockText = textObj.gameObject.GetComponent<GUIText>();
		float ff = hh * 0.25f;
		lockText.fontSize = (int)Mathf.Floor (hh * 0.25f);
		Vector2 offset = lockText.pixelOffset;
		offset.x = x + w * 0.5f;
		offset.y = y + hh - ff;
		lockText.pixelOffset = offset;

		GameObject lockObj = transform.Find("Lock").gameObject;

		if (@lock || dummy) {
			lockObj.SetActive(true);
			lockTexture = lockObj.gameObject.GetComponent<GUITexture>();

			float ar = (float)lockTexture.texture.width / (float)lockTexture.texture.height;

			// The lock is half the icon wide, keeps its own aspect ratio and is centred on the
			// icon.
			float ws = itemTexture.pixelInset.width * 0.5f;
			float hs = ws / ar;
			float x_ = itemTexture.pixelInset.x + itemTexture.pixelInset.width * 0.5f - ws*0.5f;
			float y_ = itemTexture.pixelInset.y + itemTexture.pixelInset.height * 0.5f - hs*0.5f;

			Rect insetLock = new Rect (x_, y_, ws, hs);

			lockTexture.pixelInset = insetLock;

			lockText.text = string.Empty;

			// With condition 0 the text stays empty; otherwise each desc line is appended with a
			// trailing newline.
			if (condition != 0) {
				foreach (string s in desc) lockText.text += s + "\n";
			}
		} else {
			lockObj.SetActive(false);
			if (unlimitedMode) {
				// A zero time or score is shown as a play prompt rather than as a record.
				if (time_ == 0) {
					if (ru) lockText.text = "\n"+"Играть";
					else lockText.text = "\n"+"Tap to play";
				} else {
					// time_ is in seconds; e.g. 125.7 gives 02:05.
					int minutes = (int) (time_ / 60);
					int seconds = (int) (time_ % 60);
					if (ru) lockText.text = "Лучшее время:"+"\n"+minutes.ToString("#00")+":"+seconds.ToString("00");
					else lockText.text = "Best time:"+"\n"+minutes.ToString("#00")+":"+seconds.ToString("00");
				}
			} else {
				if (score == 0) {
					if (ru) lockText.text = "\n"+"Играть";
					else lockText.text = "\n"+"Tap to play";
				} else {
					if (ru) lockText.text = "Лучший счет:"+"\n"+score.ToString();
					else lockText.text = "Best:"+"\n"+score.ToString();
				}
			}
		}
	}

	public void Update ()
	{
		float currX = itemTexture.pixelInset.x;

		float delta = currX - oldX;

		Vector2 offset = lockText.pixelOffset;
		offset.x = offset.x + delta;
		lockText.pixelOffset = offset;

		// lockTexture is only assigned when this same condition held in init.
		if (@lock || dummy) {
			Rect lockInset = lockTexture.pixelInset;
			lockInset.x = lockInset.x + delta;
			lockTexture.pixelInset = lockInset;
		}

		oldX = currX;
	}
}
