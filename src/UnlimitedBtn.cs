/*
 * Plays the accept sound on press, and on release switches the scene manager to unlimited mode
 * before opening play.
 */
using System;
using UnityEngine;



[Serializable]
public class UnlimitedBtn : MonoBehaviour
{
	private GameObject coreObject;
	
	public virtual void Start()
	{
		coreObject = GameObject.Find("CoreObject");
	}
	
	public virtual void OnMouseDown()
	{
		SoundManager.I.accept();
	}
	
	public virtual void OnMouseUp()
	{
		SceneManager.I.setUnlimited();
		GUI_manager.I.getPlay();
	}
}
