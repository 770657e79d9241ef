/*
 * Plays the button sound on mouse press, then asks GUI_manager for the options screen on release.
 */
using System;
using UnityEngine;



[Serializable]
public class OptsBtn : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		SoundManager.I.btn();
	}
	
	public virtual void OnMouseUp()
	{
		GUI_manager.I.getOptions();
	}
}
