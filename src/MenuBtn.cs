/*
 * Menu button: plays the click sound on press and asks for confirmation on release.
 */
using UnityEngine;

public class MenuBtn : MonoBehaviour
{
	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}

	public void OnMouseUp ()
	{
		GUI_manager.I.getConfirmation();
	}
}
