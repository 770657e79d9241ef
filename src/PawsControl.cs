/*
 * Plays one-shot paw smash animations on the object named Paws01_anim, showing it only while a
 * clip runs, and reports readiness in pawsReady. Each play coroutine, run through StartCoroutine,
 * does nothing if an animation is already playing. Otherwise it clears pawsReady, plays its clip,
 * waits for the clip's length and calls StopAll, which hides the paws and sets pawsReady again.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class PawsControl : MonoBehaviour
{
	private GameObject paws;
	public bool pawsReady;
	[System.NonSerialized]
	public  static PawsControl I;

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void Start()
	{
		paws = GameObject.Find("Paws01_anim");
		paws.animation.wrapMode = WrapMode.Once;
		StopAll();
	}

	public virtual IEnumerator playLeft()
	{
		if ( ! paws.animation.isPlaying )
		{
			pawsReady = false;
			paws.gameObject.SetActive(true);
			paws.animation.Play("SmashLeft", PlayMode.StopAll);
			yield return new WaitForSeconds(paws.animation["SmashLeft"].length);
			StopAll();
		}
	}

	public virtual IEnumerator playRight()
	{
		if ( ! paws.animation.isPlaying )
		{
			pawsReady = false;
			paws.gameObject.SetActive(true);
			paws.animation.Play("SmashRight", PlayMode.StopAll);
			yield return new WaitForSeconds(paws.animation["SmashRight"].length);
			StopAll();
		}
	}

	public virtual IEnumerator playBoth()
	{
		if ( ! paws.animation.isPlaying )
		{
			pawsReady = false;
			paws.gameObject.SetActive(true);
			paws.animation.Play("SmashBoth", PlayMode.StopAll);
			yield return new WaitForSeconds(paws.animation["SmashBoth"].length);
			StopAll();
		}
	}

	public virtual void StopAll()
	{
		pawsReady = true;
		paws.gameObject.SetActive(false);
		paws.animation.Stop();
	}
}
