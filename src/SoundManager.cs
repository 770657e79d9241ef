/*
 * Owns the game's music and interface sounds: init, called from SceneManager.Start after Awake has
 * set the singleton, adds five audio sources to the user object, starts the menu loop and applies
 * the on state. setGame and setMenu swap the two music loops, while setON and setOFF mute or
 * restore volumes without stopping playback.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour
{
	public bool soundON;

	public AudioClip mainLoop;

	public AudioClip menuLoop;

	public float musicVol;

	public float soundVol;

	public AudioClip btnSound;

	public AudioClip acceptSound;

	public AudioClip declineSound;

	private float timeMusicDelta;

	/// <summary>
	/// Remembered effects volume that setON restores after setOFF zeroed soundVol; it only follows
	/// setSoundVolume while sound is on.
	/// </summary>
	private float soundVolume;

	private AudioSource mainLoopSource;

	private AudioSource menuLoopSource;

	private AudioSource btnSimpleSource;

	private AudioSource btnAcceptSource;

	private AudioSource btnDeclineSource;

	[NonSerialized]
	public static SoundManager I;

	public SoundManager()
	{
		soundON = true;
		timeMusicDelta = 1f;
	}

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void init()
	{
		musicVol = 0.5f;
		soundVol = 1f;
		soundVolume = soundVol;
		btnSimpleSource = newSound(btnSound);
		btnSimpleSource.loop = false;
		btnAcceptSource = newSound(acceptSound);
		btnAcceptSource.loop = false;
		btnDeclineSource = newSound(declineSound);
		btnDeclineSource.loop = false;
		mainLoopSource = newSound(mainLoop);
		mainLoopSource.volume = musicVol;
		mainLoopSource.loop = true;
		menuLoopSource = newSound(menuLoop);
		menuLoopSource.volume = musicVol;
		menuLoopSource.loop = true;
		// Only the menu loop starts here; setGame switches to the main loop.
		menuLoopSource.Play();
		if (soundON)
		{
			setON();
		}
	}

	public virtual void btn()
	{
		btnSimpleSource.volume = soundVol;
		btnSimpleSource.Play();
	}

	public virtual void accept()
	{
		btnAcceptSource.volume = soundVol;
		btnAcceptSource.Play();
	}

	public virtual void decline()
	{
		btnDeclineSource.volume = soundVol;
		btnDeclineSource.Play();
	}

	public virtual void setON()
	{
		soundON = true;
		soundVol = soundVolume;
		mainLoopSource.volume = musicVol;
		menuLoopSource.volume = musicVol;
	}

	public virtual void setOFF()
	{
		soundON = false;
		soundVol = 0f;
		mainLoopSource.volume = 0f;
		menuLoopSource.volume = 0f;
	}

	public virtual void setGame()
	{
		if (!mainLoopSource.isPlaying)
		{
			mainLoopSource.Play();
		}
		if (menuLoopSource.isPlaying)
		{
			menuLoopSource.Stop();
		}
	}

	public virtual void setMenu()
	{
		if (!menuLoopSource.isPlaying)
		{
			menuLoopSource.Play();
		}
		if (mainLoopSource.isPlaying)
		{
			mainLoopSource.Stop();
		}
	}

	public virtual void setSoundVolume(float val)
	{
		soundVol = val;
		if (soundON)
		{
			soundVolume = soundVol;
		}
	}

	public virtual void setMusicVolume(float val)
	{
		musicVol = val;
		// While sound is off the new level is only stored in musicVol, and setON applies it later.
		if (soundON)
		{
			mainLoopSource.volume = musicVol;
			menuLoopSource.volume = musicVol;
		}
	}

	public virtual AudioSource newSound(AudioClip sound)
	{
		// Sources go on the user object, which SceneManager keeps across scene loads, so these
		// sounds survive level changes.
		AudioSource audioSource = (AudioSource)SceneManager.I.user.gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		return audioSource;
	}
}
