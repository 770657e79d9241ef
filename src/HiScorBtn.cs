/*
 * Plays a click on press and, on release, calls the manager's getOptions only while its texture is
 * enabled.
 */
using System;
using UnityEngine;



[Serializable]
public class HiScorBtn : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		SoundManager.I.btn();
	}
	
	public virtual void OnMouseUp()
	{
		if (GetComponent<GUITexture>().enabled)GUI_manager.I.getOptions();
	}
}
