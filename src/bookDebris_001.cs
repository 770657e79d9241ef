/*
 * Once the attached DamageItem reports dead, spawns a set number of random chunk prefabs around
 * the object with random orientations. It then hides the object and destroys it half a second
 * later; the chunks get no initial velocity here.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;



[Serializable]
public class bookDebris_001 : MonoBehaviour
{
	
	public GameObject[] chunks;
	
	public int pieces;
	
	private int variations;
	
	private GameObject baseObject;
	
	private DamageItem damageScript;
	
	private bool exploded;
	
	public bookDebris_001()
	{
		pieces = 10;
	}
	
	public virtual void Start()
	{
		variations = chunks.Length;
		baseObject = gameObject;
		
		damageScript = GetComponent<DamageItem>();
	}
	
	public virtual void Update()
	{
		if (!exploded && damageScript.dead)
		{
			StartCoroutine_Auto(explo());
			exploded = true;
		}
	}
	
	public virtual IEnumerator explo()
	{
		int p = 0;
		while (p < pieces)
		{
			GameObject chunk = null;
			GameObject piece = null;
			var randomPosition = baseObject.transform.position + new Vector3(0, 0.1f, 0) + Random.onUnitSphere*0.1f;
			// Each piece gets independent 0 to 360 degree Euler angles on all three axes.
			var randomRotation = Quaternion.Euler(Random.Range(0, 360f), Random.Range(0, 360f), Random.Range(0, 360f));
			
			
			// This uses the same rounded float pick as the glass debris, so the first and last
			// prefabs are chosen half as often as the middle ones.
			int ind = (int)Mathf.Round(Random.Range(0, (float)(variations-1)));
			chunk = chunks[ind];
			piece = Instantiate(chunk, randomPosition, randomRotation) as GameObject;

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
