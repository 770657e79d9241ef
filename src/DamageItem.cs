/*
 * Scores a breakable physics object against the shared Statistics: Start counts it and adds its
 * best possible points to the total. Each unpaused physics step keeps the user's collidedObjects
 * list in line with whether the object lies inside the user's bounds. While touched, each change
 * in its rounded, scaled speed is a hit that costs health and adds score, until a change at zero
 * or less health kills it with the crush bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageItem : MonoBehaviour
{
	public AudioClip impactSound;

	public AudioClip crushSound;

	private AudioSource impactSource;

	private AudioSource crushSource;

	public int impactPoints;

	public int crushPoints;

	public float maxImpactPoints;

	public float unlimitedMultiplierPoints;

	private float health;

	/// <summary>
	/// Scales speeds before rounding; with 0.9, speeds 3.0 and 3.4 give 2.7 and 3.06, both rounding
	/// to 3, so no hit counts.
	/// </summary>
	private float fault;

	public bool destroyable;

	public bool touched;

	public bool dead;

	public GameObject crush;

	private float vol;

	private Rigidbody rig;

	private float oldVelocity;

	private GUI_manager guiManager;

	private SoundManager soundManager;

	private SceneManager sceneManager;

	private GameObject user;

	private UserControl userScript;

	private Relationship userRelationship;

	private Statistics userStatictics;

	private Bounds userBounds;

	public DamageItem()
	{
		impactPoints = 100;
		crushPoints = 500;
		maxImpactPoints = 10f;
		unlimitedMultiplierPoints = 0.5f;
		fault = 0.9f;
		destroyable = true;
	}

	public virtual void Start()
	{
		guiManager = GUI_manager.I;
		soundManager = SoundManager.I;
		impactSource = newSound(impactSound);
		impactSource.loop = false;
		crushSource = newSound(crushSound);
		crushSource.loop = false;
		sceneManager = SceneManager.I;
		user = sceneManager.user.gameObject;
		userScript = UserControl.I;
		userRelationship = Relationship.I;
		userStatictics = Statistics.I;
		if (destroyable)
		{
			userStatictics.countOfObjects = userStatictics.countOfObjects + 1;
			// Registers the most this object can give: with the defaults, 10 + 500 = 510 points.
			int maxPoints = (int)(maxImpactPoints + crushPoints);
			userStatictics.addTotal(maxPoints);
		}
		userBounds = userRelationship.bounds;
		rig = (Rigidbody)GetComponent(typeof(Rigidbody));
		health = maxImpactPoints;
		touched = false;
		dead = false;
	}

	public virtual void FixedUpdate()
	{
		if (userScript.paused)
		{
			return;
		}
		if (!dead)
		{
			// Converts the position into the user's local space before testing userBounds, and
			// adds or removes this object so collidedObjects holds it at most once.
			if (userBounds.Contains(user.transform.InverseTransformPoint(transform.position)))
			{
				if (!userRelationship.collidedObjects.Contains(gameObject))
				{
					userRelationship.collidedObjects.Add(gameObject);
				}
			}
			else if (userRelationship.collidedObjects.Contains(gameObject))
			{
				userRelationship.collidedObjects.Remove(gameObject);
			}
			if (touched)
			{
				float magnitude = rig.velocity.magnitude;
				if (Mathf.Round(oldVelocity * fault) != Mathf.Round(magnitude * fault))
				{
					// Health equals the maximum only before the first hit, so affect() runs once
					// per object; objects that cannot break are not counted, as countOfObjects
					// leaves them out.
					if (destroyable && health == maxImpactPoints)
					{
						userStatictics.affect();
					}
					vol = soundManager.soundVol;
					// With defaults health starts at 10 and one limited-mode hit removes 100,
					// leaving -90, so the next counted hit crushes the object; in unlimited mode a
					// hit removes 50, leaving -40.
					if (!(health <= 0f))
					{
						if (destroyable)
						{
							if (sceneManager.unlimitedMode)
							{
								health -= impactPoints * unlimitedMultiplierPoints;
								userStatictics.addScore((int)(impactPoints * unlimitedMultiplierPoints));
							}
							else
							{
								health -= impactPoints;
								userStatictics.addScore(impactPoints);
							}
						}
						impactSource.volume = vol;
						impactSource.Play();
					}
					else
					{
						dead = true;
						userStatictics.addScore(crushPoints);
						userStatictics.destroy();
						float distance = Vector3.Distance(user.transform.position, transform.position);
						if (!(distance <= 0.5f) && !(distance >= 2.5f))
						{
							UnityEngine.Object.Instantiate(crush, transform.position, Quaternion.identity);
						}
						crushSource.volume = vol;
						crushSource.Play();
					}
				}
				// Updated each touched step, so hits compare against the previous step's speed.
				oldVelocity = magnitude;
			}
		}
		else if (userRelationship.collidedObjects.Contains(gameObject))
		{
			userRelationship.collidedObjects.Remove(gameObject);
		}
	}

	public virtual AudioSource newSound(AudioClip sound)
	{
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		return audioSource;
	}
}
