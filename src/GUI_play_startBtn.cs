/*
 * Opens a level when its icon is tapped. A release counts only within 0.15 s of the press, so
 * dragging the strip does not trigger it. Dummy places ignore taps. Locked places play the decline
 * sound and open the unlock screen instead.
 */
using UnityEngine;

public class GUI_play_startBtn : MonoBehaviour
{
	private bool @lock;
	private Texture2D tex;
	private int num;

	private string _name;
	private bool unlimitedMode;

	private GUI_play_place placescript;

	private float pressTime = 100;

	public void Start ()
	{
		placescript = GetComponent<GUI_play_place> ();
		// lock, num, mode and texture are copied once; name, score and time are read at tap time.
		@lock = placescript.@lock;
		num = placescript.num;
		unlimitedMode = placescript.unlimitedMode;
		tex = GetComponent<GUITexture>().texture;
	}

	public void OnMouseDown ()
	{
		pressTime = Time.time;
	}

	public void OnMouseUp ()
	{
		float deltaTime = Time.time - pressTime;
		if (deltaTime < 0.15f) {
			if (!placescript.dummy) {
				if (!@lock) {
					SoundManager.I.btn ();
					_name = placescript._name;
					SceneManager.I.getLevel(_name,true);
					Statistics.I.setBestScore(placescript.score);
					Statistics.I.setBestTime((int)placescript.time_);
				} else {
					SoundManager.I.decline();
					GUI_manager.I.getUnlock(num, unlimitedMode, tex);
				}
			}
		}
		pressTime = 100;
	}
}
