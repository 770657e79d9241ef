/*
 * Plays two sound clips and swaps the sprite on the go child. Start adds one non-looping
 * AudioSource per clip to this object. Each play reads SoundManager's soundVol at that moment.
 * playClip2 also sets go[1] when SceneManager.I.ru is true and go[0] otherwise, so go needs at
 * least two entries.
 */
using System;
using UnityEngine;

[System.Serializable]
public class strtAnimationScripts : MonoBehaviour
{
	public AudioClip clip1;
	private AudioSource clip1Source;
	public AudioClip clip2;
	private AudioSource clip2Source;
	public Sprite[] go;
	private SoundManager soundManager;
	public virtual void Start()
	{
		soundManager = SoundManager.I;
		clip1Source = newSound(clip1);
		clip2Source = newSound(clip2);
	}

	public virtual void geGO()
	{
		SpriteRenderer spriteRendr;
		spriteRendr = transform.Find("go").gameObject.GetComponent<SpriteRenderer>();
		if (SceneManager.I.ru)
		{
			spriteRendr.sprite = go[1];
		}
		else
		{
			spriteRendr.sprite = go[0];
		}
	}

	public virtual void playClip1()
	{
		clip1Source.volume = getVolume();
		clip1Source.Play();
	}

	public virtual void playClip2()
	{
		clip2Source.volume = getVolume();
		clip2Source.Play();
		geGO();
	}

	private float getVolume()
	{
		return soundManager.soundVol;
	}

	private AudioSource newSound( AudioClip sound )
	{
		AudioSource tempAudioSource;
		tempAudioSource = gameObject.AddComponent<AudioSource>();
		tempAudioSource.clip = sound;
		tempAudioSource.loop = false;
		tempAudioSource.Stop();
		return tempAudioSource;
	}
}
