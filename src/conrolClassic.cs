/*
 * Mirror of conrolCat: hidden when the scheme is Cat. A tap on it while visible hides it, shows
 * the Cat sibling and sets the scheme to Cat.
 */
using UnityEngine;

public class conrolClassic : MonoBehaviour
{
	public void Start ()
	{
		string c = SceneManager.I.controlScheme;
		if (c == "Cat") GetComponent<GUITexture>().enabled = false;
	}

	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}
	
	public void OnMouseUp ()
	{
		if (GetComponent<GUITexture>().enabled) {
			GetComponent<GUITexture>().enabled = false;
			transform.parent.Find("GUI_options_controlCat").gameObject.GetComponent<GUITexture>().enabled = true;
			SceneManager.I.setControlScheme("Cat");
		}
	}
}
