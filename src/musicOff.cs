/*
 * Acts as the "sound off" toggle button: it starts hidden when sound is on, and releasing it while
 * visible hides it, shows its sibling "GUI_Music_music" button and turns sound on.
 */
using UnityEngine;

[System.Serializable]
public class musicOff : MonoBehaviour

{
	public virtual void  Start ()
	{
		if(SoundManager.I .soundON )
			GetComponent<GUITexture>().enabled = false;
	}
	
	public virtual void  OnMouseDown (){SoundManager .I .btn ();}
	
	public virtual void  OnMouseUp ()
	{
		// A hidden button ignores clicks, so only the button that is showing can switch the sound
		// state.
		if(GetComponent<GUITexture>().enabled )
		{
			GetComponent<GUITexture>().enabled = false;
			transform.parent.Find("GUI_Music_music").gameObject.GetComponent<GUITexture>().enabled = true;
		SoundManager .I .setON ();
		}

	}
}
