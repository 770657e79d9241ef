/*
 * Back button: plays the click sound on press and returns to the title screen on release.
 */
using UnityEngine;

public class GUI_play_backBtn : MonoBehaviour
{
	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}

	public void OnMouseUp ()
	{
		GUI_manager.I.getTitle();
	}
}
