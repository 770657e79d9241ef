/*
 * Resume button: plays the click sound on press and unpauses, then resumes play, on release.
 */
using UnityEngine;

public class ResumeBtn : MonoBehaviour
{
	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}

	public void OnMouseUp ()
	{
		GUI_manager.I.getUnpause();
		SceneManager.I.setPlay();
	}
}
