/*
 * Strips a debris piece of its Rigidbody and Collider once it comes to rest, and destroys it
 * beyond 5 units from the world origin, both only after a one-second grace period.
 */
using System;
using UnityEngine;



[Serializable]
public class DebrisToSleep : MonoBehaviour
{
	
	private Transform pos;
	
	private Rigidbody rig;
	
	private Collider coll;
	
	private bool physicsOut;
	
	private float enterTime;
	
	public DebrisToSleep()
	{
		enterTime = 1;
	}
	
	public virtual void Start()
	{
		pos = gameObject.transform;
		rig = GetComponent<Rigidbody>();
		coll = GetComponent<Collider>();
		
		// Turns the one-second delay into an absolute time: spawned at 12.0, the checks start
		// after 13.0.
		enterTime = enterTime + Time.time;
		
	}
	
	public virtual void FixedUpdate()
	{
		if (enterTime < Time.time)
		{
			float dist = Vector3.Distance(pos.position, Vector3.zero);
			
			// physicsOut is tested first, so once the Rigidbody is destroyed it is not read again.
			if (!physicsOut && rig.velocity == Vector3.zero && rig != null)
			{
				Destroy(rig);
				Destroy(coll);
				physicsOut = true;
			}
			
			if (dist > 5)
			{
				Destroy(gameObject);
			}
		}
	}
}
