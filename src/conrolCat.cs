/*
 * Shows the Cat control button unless the scheme is Classic. A tap on it while visible hides it,
 * shows the Classic sibling and sets the scheme to Classic.
 */
using UnityEngine;

public class conrolCat : MonoBehaviour
{
	public void Start ()
	{
		string k = SceneManager.I.controlScheme;
		print (k);
		if (k == "Classic") GetComponent<GUITexture>().enabled = false;
	}

	public void OnMouseDown ()
	{
		SoundManager.I.btn ();
	}
	
	public void OnMouseUp ()
	{
		if (GetComponent<GUITexture>().enabled) {
			GetComponent<GUITexture>().enabled = false;
			transform.parent.Find("GUI_options_controlClassic").gameObject.GetComponent<GUITexture>().enabled = true;
			SceneManager.I.setControlScheme("Classic");
		}
	}
}
