/*
 * Once the attached DamageItem reports dead, scatters a set number of random chunk prefabs around
 * the object, with random velocities added to its own. It then hides the object and destroys it
 * half a second later.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;



[Serializable]
public class GlassDebris_001 : MonoBehaviour
{
	
	public GameObject[] chunks;
	
	public int pieces;
	
	public float power;
	
	private int variations;
	
	private GameObject baseObject;
	
	private Rigidbody baseRig;
	
	private DamageItem damageScript;
	
	private bool exploded;
	
	public GlassDebris_001()
	{
		pieces = 10;
		power = 0.05f;
	}
	
	public virtual void Start()
	{
		variations = chunks.Length;
		baseObject = gameObject;
		baseRig = baseObject.GetComponent<Rigidbody>();
		damageScript = GetComponent<DamageItem>();
	}
	
	public virtual void Update()
	{
		if (!exploded && damageScript.dead)
		{
			StartCoroutine_Auto(explo());
			// exploded limits the burst to a single run while dead is true.
			exploded = true;
		}
	}
	
	public virtual IEnumerator explo()
	{
		int p = 0;
		while (p < pieces)
		{
			// Rounding a float range makes the end chunks half as likely: with three chunks,
			// indices 0 and 2 each come up a quarter of the time and 1 half.
			int ind = (int)Mathf.Round(Random.Range(0, (float)(variations-1)));
			var chunk = chunks[ind];
			var piece = Instantiate(chunk, baseObject.transform.position + new Vector3(0, 0.1f, 0) + Random.onUnitSphere*0.1f, Quaternion.identity) as GameObject;
			var rig = piece.GetComponent<Rigidbody>();
			
			rig.velocity = Random.onUnitSphere*power+baseRig.velocity;

			p++;
		}
		
		if (baseObject)
		{
			baseObject.renderer.enabled = false;
			yield return new WaitForSeconds(0.5f);
		}
		
		if (baseObject)
		{
			Destroy(baseObject);
		}
	}
}
