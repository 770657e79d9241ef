using UnityEngine;

/// <summary>
/// Slides the level cards sideways with a touch and lets the motion die away on its own.
/// </summary>
public class SlideScript : MonoBehaviour
{
	[HideInInspector]
	public GameObject[] objects_;
	private int objectsLength;

	[HideInInspector]
	public Rect touchRect;

	private float delta;
	private float scrollSpeed;
	private float speedDecay = 0.99f;

	private float pagging;

	private GameObject coreObject;

	private bool allReady;

	public void Update ()
	{
		if (allReady && objects_ != null) {
			int touches = Input.touchCount;
			if(touches > 0)	{
				Touch t = Input.GetTouch(0);
				if(touchRect.Contains(t.position))
					if(t.phase == TouchPhase.Moved) {
						// Scales the finger movement by the ratio of frame time to touch time to
						// turn it into a per-frame speed; the NaN and infinity checks guard a zero
						// touch time.
						delta = (t.deltaPosition * (Time.deltaTime/t.deltaTime)).x;
						if (!float.IsNaN(delta) && !float.IsInfinity(delta)) scrollSpeed = delta;
					}
			}
			
			// At 0.99 per frame, speed halves in about 69 frames.
			scrollSpeed *= speedDecay;
			
			int q = 0;

			foreach (GameObject place in objects_) {
				GUITexture texture = place.GetComponent<GUITexture> ();

				float x = texture.pixelInset.x;
				float w = texture.pixelInset.width;

				// A card moves only while its row stays within bounds: card q may not pass its
				// left slot and the row's right end may not leave the screen, so the cards move
				// independently at the edges.
				if ((x - (pagging + w) * q + scrollSpeed) < 0 && (x + scrollSpeed) > Screen.width - (pagging + w) * (objectsLength - q)) {
					Rect inset = texture.pixelInset;
					inset.x = inset.x + scrollSpeed;
					texture.pixelInset = inset;
				}

				q++;
			}
		}
	}

	public void init ()
	{
		coreObject = GameObject.Find ("CoreObject");

		pagging = GUI_manager.I.pagging;
		
		objectsLength = objects_.Length;

		// Every card takes the first icon's aspect ratio and the strip's height, so objects_ must
		// hold at least one card.
		GUITexture gui = objects_[0].GetComponent<GUITexture>();

		float h = touchRect.height;
		float ar = (float)gui.texture.width / (float)gui.texture.height;
		float w = h * ar;

		float x;
		float lineWidth = (objectsLength-1) * (w + pagging) + w;

		// A row that fits is centred in the strip; a wider one starts one padding from the left
		// and is scrolled.
		if (lineWidth <= touchRect.width) x = touchRect.x + (touchRect.width - lineWidth) * 0.5f;
		else x = touchRect.x + pagging;

		Rect r = new Rect (x,touchRect.y,w,h);
		gui.pixelInset = r;

		for (int i = 1; i < objectsLength; i++) {
			gui = objects_[i].GetComponent<GUITexture>();
			r.x = x + i * (w + pagging);
			gui.pixelInset = r;
		}
		
		allReady = true;
	}
}
