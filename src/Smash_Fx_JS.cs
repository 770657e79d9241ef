/*
 * Swaps in the Russian sprite when the language flag is set, turns to face the main camera every
 * frame, and removes itself when explo is called.
 */
using System;
using UnityEngine;



[Serializable]
public class Smash_Fx_JS : MonoBehaviour
{
	private Transform cam;
	
	public Sprite rus;
	
	public virtual void Start()
	{
	if(SceneManager.I.ru) {
		SpriteRenderer sp = transform.Find("Smash_Smash").gameObject.GetComponent<SpriteRenderer>();
		sp.sprite = rus;
		}
		
		cam = Camera.main.transform;
	}
	
	public virtual void Update()
	{
		transform.LookAt(cam);
		
	}
	
	public virtual void explo()
	{
		Destroy(gameObject);
	}
}
