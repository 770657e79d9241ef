/*
 * Plays a click on press, then on release switches the scene manager to limited mode before
 * opening play.
 */
using System;
using UnityEngine;



[Serializable]
public class PlayBtn : MonoBehaviour
{
	private GameObject coreObject;
	
	public virtual void Start()
	{
		coreObject = GameObject.Find("CoreObject");
	}
	
	public virtual void OnMouseDown()
	{
		SoundManager.I.btn();
	}
	
	public virtual void OnMouseUp()
	{
		SceneManager.I.setLimited();
		GUI_manager.I.getPlay();
	}
}
