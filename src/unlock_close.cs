using System;
using UnityEngine;



[Serializable]
public class unlock_close : MonoBehaviour
{
	public unlock_close() //Constructor of Class
	{
	}
	
	public virtual void OnMouseDown()
	{
		SoundManager.I.btn();
	}
	
	public virtual void OnMouseUp()
	{
		GUI_manager.I.getPlay();
	}
	
	public virtual void Main()
	{
	}
}
