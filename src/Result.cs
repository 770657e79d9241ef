/*
 * Plain data holder for one round's figures, filled and returned by Statistics.getResult.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Result
{
	public int affectedObjects;
	public int destroysedObjects;
	public int countOfObjects;
	public int score;
	public int combo;
	public int bestScore;
	public int time_;
	public int bestTime;
}
