/*
 * Plays the player's sound effects, giving each clip its own AudioSource added to this GameObject
 * so effects can overlap. Volume is read from SoundManager at each play, so a volume change
 * applies to the next sound. Jumps and paws share a counter: on the sixth counted action a random
 * meow plays and that action's sound drops to half volume.
 */
using UnityEngine;

[System.Serializable]
public class UserSounds : MonoBehaviour
{
    public AudioClip footstepsClip;
    public AudioClip jumpClip;
    public AudioClip landingClip;
    public AudioClip paw1Clip;
    public AudioClip paw2Clip;
    public AudioClip[] randomMeow;

    private AudioSource footstepsSource;
    private AudioSource jumpSource;
    private AudioSource landingSource;
    private AudioSource paw1Source;
    private AudioSource paw2Source;
    private AudioSource meowSource;

    /// <summary>
    /// Jumps and paws since the last meow.
    /// </summary>
    private int actions;

    private GameObject coreObject;
    private SoundManager soundManager;

    [System.NonSerialized]
    public static UserSounds I;

    public virtual void Awake() => I = this;

    public virtual void Start()
    {
        actions = 0;
        // Requires a scene object named "CoreObject" that carries SoundManager.
        coreObject = GameObject.Find("CoreObject");
        soundManager = coreObject.GetComponent<SoundManager>();
        footstepsSource = newSound(footstepsClip);
        footstepsSource.loop = true;
        jumpSource = newSound(jumpClip);
        jumpSource.loop = false;
        landingSource = newSound(landingClip);
        landingSource.loop = false;
        paw1Source = newSound(paw1Clip);
        paw1Source.loop = false;
        paw2Source = newSound(paw2Clip);
        paw2Source.loop = false;
        // randomMeow must have at least one clip, or this throws.
        meowSource = newSound(randomMeow[0]);
        meowSource.loop = false;
    }

    public virtual void playRandomMeow()
    {
        // With 3 meows, Random.value*2 is rounded, so the middle clip is picked about twice as
        // often as either end.
        AudioClip meow = randomMeow[(int) Mathf.Round(Random.value*(randomMeow.Length - 1))];
        meowSource.clip = meow;
        meowSource.volume = getVolume();
        meowSource.Play();
        actions = 0;
    }

    public virtual void paw()
    {
        float vol = 0;
        // Calls one to five raise the counter to 5; the sixth sees 5 > 4, meows and resets it.
        if (actions > 4)
        {
            playRandomMeow();
            actions = 0;
            vol = getVolume()*.5f;
        }
        else
        {
            actions++;
            vol = getVolume();
        }
        // Rounding gives 0 or 1 with about equal odds. A paw source that is still playing is not
        // restarted, so that tap makes no paw sound.
        int rnd = (int) Mathf.Round(Random.value);
        switch (rnd)
        {
            case 0:
                if (!paw1Source.isPlaying)
                {
                    paw1Source.volume = vol;
                    paw1Source.Play();
                }
                break;
            case 1:
                if (!paw2Source.isPlaying)
                {
                    paw2Source.volume = vol;
                    paw2Source.Play();
                }
                break;
        }
    }

    public virtual void landing()
    {
        landingSource.volume = getVolume();
        landingSource.Play();
    }

    public virtual void jump()
    {
        if (actions > 4)
        {
            playRandomMeow();
            actions = 0;
            jumpSource.volume = getVolume()*.5f;
            jumpSource.Play();
        }
        else
        {
            actions++;
            jumpSource.volume = getVolume();
            jumpSource.Play();
        }
    }

    public virtual void footsteps()
    {
        // Called every moving frame; the check keeps the loop from restarting each time.
        if (!footstepsSource.isPlaying)
        {
            footstepsSource.volume = getVolume();
            footstepsSource.Play();
        }
    }

    public virtual void footstepsStop()
    {
        // The null check makes this a no-op if it is called before Start has created the source,
        // as UserControl.Start can do.
        if (footstepsSource && footstepsSource.isPlaying)
            footstepsSource.Stop();
    }

    public virtual float getVolume() => soundManager.soundVol;

    public virtual AudioSource newSound(AudioClip sound)
    {
        AudioSource tmp = gameObject.AddComponent<AudioSource>();
        tmp.clip = sound;
        return tmp;
    }
}
