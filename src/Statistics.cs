/*
 * Keeps per-round counters for score, combo and affected and destroyed objects, plus
 * countOfObjects and totalScore, which startGame leaves untouched. getResult closes a round: it
 * updates the bests, caps the object counters and packs everything into a Result. It then pushes
 * the bests and money to UserPreferences, clears countOfObjects and saves, so calling it twice
 * changes state.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Statistics : MonoBehaviour
{
	private GameObject[] dynamicObjects;
	private SceneManager sceneManager;
	private UserPreferences userPreferences;
	private GUI_manager guiManager;
	public int countOfObjects;
	private int affectedObjects;
	public int totalScore;
	private int destroysedObjects;
	private int score;
	private int combo;
	private int bestScore;
	private int lev;
	private int bestTime;
	[System.NonSerialized]
	public  static Statistics I;

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void Start()
	{
		countOfObjects = 0;
		totalScore = 0;
		sceneManager = SceneManager.I;
		userPreferences = UserPreferences.I;
		guiManager = GUI_manager.I;
	}

	public virtual void startGame()
	{
		score = 0;
		combo = 0;
		affectedObjects = 0;
		destroysedObjects = 0;
	}

	public virtual void destroy()
	{
		destroysedObjects++;
	}

	public virtual void affect()
	{
		affectedObjects++;
	}

	public virtual void addTotal( int val )
	{
		totalScore += val;
	}

	public virtual float getPercents()
	{
		print("TOTAL " + totalScore);
		print("SCORE " + score);
		// Score as a percentage of totalScore, e.g. 30 of 120 gives 25.
		float summary = (float)score / (float)totalScore;
		summary *= 100f;
		return summary;
	}

	public virtual int getScore()
	{
		return score;
	}

	public virtual void addScore( int val )
	{
		score += val;
		guiManager.setScore(score);
	}

	public virtual void addCombo( int val )
	{
		combo += val;
	}

	public virtual void setBestScore( int val )
	{
		bestScore = val;
	}

	public virtual void setBestTime( int val )
	{
		bestTime = val;
	}

	public virtual Result getResult()
	{
		bestScore = (bestScore < score)? score : bestScore;
		int cur_time = (int)Relationship.I._time;
		// Zero means no best time yet. Otherwise the smaller of the old best and the clock value
		// is kept, so a best of 45 stays against a clock of 50.
		if (bestTime != 0)
		{
			bestTime = (bestTime > cur_time)? cur_time : bestTime;
		}
		else
		{
			bestTime = cur_time;
		}
		// Counts are capped at countOfObjects, so the result never shows more than the level had.
		if (affectedObjects > countOfObjects)
		{
			affectedObjects = countOfObjects;
		}
		if (destroysedObjects > countOfObjects)
		{
			destroysedObjects = countOfObjects;
		}
		Result res = new Result();
		res.affectedObjects = affectedObjects;
		res.destroysedObjects = destroysedObjects;
		res.countOfObjects = countOfObjects;
		res.score = score;
		res.combo = combo;
		res.bestScore = bestScore;
		res.time_ = cur_time;
		res.bestTime = bestTime;
		userPreferences.updateScore(bestScore);
		userPreferences.updateTime(bestTime);
		userPreferences.updateLevelsInfo();
		// The money added equals the capped destroyed count.
		userPreferences.addMoney(destroysedObjects);
		countOfObjects = 0;
		userPreferences.savePrefs();
		return res;
	}
}
