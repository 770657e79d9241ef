/*
 * Spins this object slowly about its Y axis while the flee flag is set, with the camera at the
 * flee pose, and parks the camera at the idle pose while a game runs. Start, and endGame when not
 * already spinning, launch the spin coroutine. startGame clears the flag, so the loop ends on its
 * next frame. stopAll and playAll pause and resume by changing the speed, and the coroutine keeps
 * running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimationControl : MonoBehaviour
{
	private GameObject idlePref;
	private GameObject fleePref;
	private GameObject cam;
	private bool flee;
	private float rotSpeedInit = 5f;
	private float rotSpeed= 5f;
	[System.NonSerialized]
	public  static AnimationControl I;

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void Start()
	{
		cam = transform.Find("Camera").gameObject;
		idlePref = transform.Find("CamObjectIdle").gameObject;
		fleePref = transform.Find("CamObjectFlee").gameObject;
		start();
	}

	public virtual void start()
	{
		transform.position = SceneManager.I.initUserPos;
		flee = true;
		StartCoroutine(fleeAnim());
	}

	public virtual void startGame()
	{
		flee = false;
		cam.transform.position = idlePref.transform.position;
		cam.transform.rotation = idlePref.transform.rotation;
		transform.rotation = Quaternion.identity;
		transform.position = SceneManager.I.initUserPos;
	}

	public virtual void endGame()
	{
		transform.position = SceneManager.I.initUserPos;
		// The check keeps a second spin coroutine from starting while one already runs.
		if ( ! flee )
		{
			flee = true;
			StartCoroutine(fleeAnim());
		}
	}

	public virtual void stopAll()
	{
		rotSpeed = 0;
	}

	public virtual void playAll()
	{
		rotSpeed = rotSpeedInit;
	}

	public virtual IEnumerator fleeAnim()
	{
		cam.transform.position = fleePref.transform.position;
		cam.transform.rotation = fleePref.transform.rotation;
		transform.rotation = Quaternion.identity;
		while ( flee )
		{
			Quaternion q = transform.rotation;
			Vector3 ang = q.eulerAngles;
			// The angle grows by rotSpeed degrees per second, so at 5 a full turn takes 72
			// seconds.
			float newY = transform.rotation.eulerAngles.y + rotSpeed * Time.deltaTime;
			ang.y = newY;
			q.eulerAngles = ang;
			transform.rotation = q;
			yield return null;
		}
		yield break;
	}
}
