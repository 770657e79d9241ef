/*
 * Shop button: plays the click sound on press and opens the shop on release.
 */
using UnityEngine;

public class GUI_play_shopBtn : MonoBehaviour
{
	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}

	public void OnMouseUp ()
	{
		GUI_manager.I.getShop();
	}
}
