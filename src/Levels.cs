/*
 * Inspector-set array of level records holding name, picture, lock flag, description, score.
 */
using System;
using UnityEngine;

[Serializable]
public class Levels : MonoBehaviour
{
	public level[] levels;
}

[Serializable]
public class level
{
	public string _name;

	public Texture2D pic;

	public bool @lock;

	public string[] desc;

	public int score;
}
