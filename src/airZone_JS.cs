using System;
using UnityEngine;



[Serializable]
public class airZone_JS : MonoBehaviour
{
	private GameObject coreObject;
	
	private GameObject user;
	
	private UserControl userControl;
	
	private Bounds bounds;
	
	private float initGrav;
	
	private bool bounded;
	
	private Vector3 pos;
	
	private Vector3 sca;
	
	public float gravityMultiplier;
	
	public airZone_JS()
	{
		// Inside the zone, gravity drops to 20 percent of its value on entry.
		gravityMultiplier = 0.2f;
	}
	
	public virtual void Start()
	{
		coreObject = GameObject.Find("CoreObject");
		user = coreObject.GetComponent<SceneManager>().user;
		userControl = user.GetComponent<UserControl>();
		
		sca = transform.localScale;
		// The bounds are a unit cube centred at the origin in local space, and Update tests the
		// player in local coordinates, so the zone is the object's own scaled volume.
		bounds = new Bounds(Vector3.zero, Vector3.one);
		GetComponent<Renderer>().enabled = false;
	}
	
	public virtual void Update()
	{
		var relativePos = transform.InverseTransformPoint(user.transform.position);
		
		if (bounds.Contains(relativePos))
		{
			// The first frame inside only records the gravity. Reduction starts on the next frame,
			// and leaving restores the saved value.
			if (!bounded)
			{
				initGrav = userControl.grav;
				bounded = true;
			}
			else
			{
				userControl.grav = initGrav*gravityMultiplier;
			}
			
		}
		else
		{
			if (bounded)
			{
				userControl.grav = initGrav;
				bounded = false;
			}
		}
	}
}
