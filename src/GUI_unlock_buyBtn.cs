/*
 * Buy button of the unlock popup: pressing plays a click, releasing waits for the shop, requests
 * the level's purchase, waits again, then opens play.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;



[Serializable]
public class GUI_unlock_buyBtn : MonoBehaviour
{
	private bool busy;
	
	private string id_;
	
	private GameObject coreObject;
	
	public GUI_unlock_buyBtn() //Constructor of Class
	{
	}
	
	public virtual void Start()
	{
		coreObject = GameObject.Find("CoreObject");
	}
	
	public virtual void init(int num)
	{
		// Ids are one-based: level index 0 buys "unlock1".
		id_ = "unlock" + (num + 1);
	}
	
	public virtual void OnMouseDown()
	{
		SoundManager.I.btn();
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if (!busy)
		{
			openIAB_JS shop = openIAB_JS.I;
			// busy drops repeat releases while the coroutine waits on the shop.
			busy = true;
			yield return StartCoroutine_Auto(shop.shopReady());
			shop.buy(id_);
			yield return StartCoroutine_Auto(shop.shopReady());
			GUI_manager.I.getPlay();
			busy = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
