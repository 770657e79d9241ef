/*
 * Runs the round clock and applies paw hits to the objects in collidedObjects. In timed mode the
 * clock counts down from 60 seconds, plus 60 when the 1_minute_plus item is owned, and ends the
 * game at zero. With timeLock set it counts up from zero and ends the game once the score reaches
 * a target from UserPreferences. startGame sets the clock and replaces the list each round, and
 * endGame clears the extras so the next round starts in timed mode.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Relationship : MonoBehaviour
{
	public List<GameObject> collidedObjects;
	private UserControl userControl;
	private Statistics stats;
	private GUI_manager guiManager;
	private UserPreferences userPrefs;
	public Bounds bounds;
	public float _time;
	public float levlTime;
	public  bool timeLock = false;
	public  int timeLockScore = 0;
	public  float addTime;
	public float pawForce = 1.5f;
	[System.NonSerialized]
	public  static Relationship I;

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void Start()
	{
		bounds = new Bounds(new Vector3(0, -0.1f, 0.2f), new Vector3(0.3f, 1, 0.3f));
		timeLock = false;
		timeLockScore = 0;
		guiManager = GUI_manager.I;
		userControl = GetComponent<UserControl>();
		stats = Statistics.I;
		userPrefs = UserPreferences.I;
	}

	public virtual void startGame()
	{
		collidedObjects = new List<GameObject>();
		if (timeLock)
		{
			_time = 0;
			timeLockScore = userPrefs.getLevelUnlimitedCondition();
		}
		else
		{
			if (userPrefs.hasItem("1_minute_plus"))
			{
				addTime = 60f;
			}
			// addTime keeps any value set before startGame until endGame zeroes it; owning the
			// item gives 60 + 60 = 120 seconds.
			_time = 60f + addTime;
		}
	}

	public virtual void endGame()
	{
		addTime = 0;
		timeLockScore = 0;
		timeLock = false;
	}

	public virtual void Update()
	{
		// While userControl is paused the clock neither moves nor ends the game.
		if ( ! userControl.paused )
		{
			if (timeLock)
			{
				_time += Time.deltaTime;
				guiManager.setTime(_time);
				if (stats.getScore() >= timeLockScore)
				{
					SceneManager.I.gameOver();
				}
			}
			else
			{
				_time -= Time.deltaTime;
				if (_time <= 0)
				{
					SceneManager.I.gameOver();
				}
				else
				{
					guiManager.setTime(_time);
				}
			}
		}
	}

	public virtual void smashLeft()
	{
		foreach ( GameObject go in collidedObjects )
		{
			// Destroyed entries compare equal to null and are skipped. Every other entry needs
			// DamageItem and Rigidbody components.
			if (go != null)
			{
				go.GetComponent<DamageItem>().touched = true;
				// The local push (1.5,1.5,1.5) is turned into world space and doubled, so each
				// object gets an impulse of 3 along this transform's right, up and forward, plus a
				// spin about its forward axis. smashRight mirrors the sideways push and the spin.
				Vector3 tempPawForce = transform.TransformDirection(new Vector3(pawForce, pawForce, pawForce));
				Rigidbody rb = go.GetComponent<Rigidbody>();
				rb.AddForce(tempPawForce * 2, ForceMode.Impulse);
				rb.AddTorque(transform.forward * -2 * pawForce);
			}
		}
	}

	public virtual void smashRight()
	{
		foreach ( GameObject go in collidedObjects )
		{
			if (go != null)
			{
				go.GetComponent<DamageItem>().touched = true;
				Vector3 tempPawForce = transform.TransformDirection(new Vector3(-1 * pawForce, pawForce, pawForce));
				Rigidbody rb = go.GetComponent<Rigidbody>();
				rb.AddForce(tempPawForce * 2, ForceMode.Impulse);
				rb.AddTorque(transform.forward * 2 * pawForce);
			}
		}
	}
}
