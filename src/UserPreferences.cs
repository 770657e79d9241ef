/*
 * Stores player progress in PlayerPrefs under keys made of the current user key plus a suffix,
 * where the user key gains "_unlim" in unlimited mode so each mode keeps separate progress.
 * loadPrefs rebuilds a CurrentUser from comma-separated stored strings or defaults, then
 * updateLevelsInfo sums the saved scores and sets each level's lock, score and time. updateScore,
 * updateTime and the money calls change only memory until savePrefs writes it. Purchased item ids
 * are stored as bare keys shared by both modes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UserPreferences : MonoBehaviour
{
	[HideInInspector]
	public string userName_;

	private string user;

	private bool unlimited;

	[HideInInspector]
	public string contrScheme;

	[HideInInspector]
	public CurrentUser userPrefs;

	public Level[] levels;

	[HideInInspector]
	public int playedLevel;

	private int totalScore;

	[NonSerialized]
	public static UserPreferences I;

	public UserPreferences()
	{
		userName_ = "Tom";
		user = "Tom";
		contrScheme = "Classic";
	}

	public virtual void Awake()
	{
		I = this;
	}

	public virtual void reset()
	{
		if (PlayerPrefs.HasKey(user + "items"))
		{
			PlayerPrefs.DeleteKey(user + "items");
		}
		if (PlayerPrefs.HasKey(user + "levels"))
		{
			PlayerPrefs.DeleteKey(user + "levels");
		}
		if (PlayerPrefs.HasKey(user + "time_"))
		{
			PlayerPrefs.DeleteKey(user + "time_");
		}
		if (PlayerPrefs.HasKey(user + "money"))
		{
			PlayerPrefs.DeleteKey(user + "money");
		}
		PlayerPrefs.Save();
		// reset leaves the user's name key, so loadPrefs still takes the stored-user branch and
		// fills defaults for each deleted key.
		loadPrefs();
	}

	public virtual void setUnlimited()
	{
		unlimited = true;
	}

	public virtual void setLimited()
	{
		unlimited = false;
	}

	public virtual void savePrefs()
	{
		if (userPrefs != null)
		{
			// The name key's presence is what loadPrefs tests to decide whether a stored user
			// exists.
			PlayerPrefs.SetString(userPrefs._name, userPrefs._name);
			// Arrays are written as comma-joined strings that loadPrefs splits back on ','.
			PlayerPrefs.SetString(user + "items", new UnityScript.Lang.Array(userPrefs.userItems).ToString());
			PlayerPrefs.SetString(user + "levels", new UnityScript.Lang.Array(userPrefs.levels).ToString());
			PlayerPrefs.SetString(user + "time_", new UnityScript.Lang.Array(userPrefs.time_).ToString());
			PlayerPrefs.SetInt(user + "money", userPrefs.money);
			PlayerPrefs.SetString("cScheme", contrScheme);
			PlayerPrefs.SetInt("rated", userPrefs.rated);
			PlayerPrefs.SetInt("stars", userPrefs.stars);
			PlayerPrefs.SetString("photos", new UnityScript.Lang.Array(userPrefs.photos).ToString());
			PlayerPrefs.Save();
		}
	}

	public virtual void loadPrefs()
	{
		userPrefs = new CurrentUser();
		if (unlimited)
		{
			// The key is recomputed here, so setUnlimited or setLimited take effect only on the
			// next loadPrefs.
			user = userName_ + "_unlim";
		}
		else
		{
			user = userName_;
		}
		if (PlayerPrefs.HasKey(user))
		{
			userPrefs._name = PlayerPrefs.GetString(user);
			if (PlayerPrefs.HasKey(user + "items"))
			{
				userPrefs.userItems = PlayerPrefs.GetString(user + "items").Split(',');
			}
			else
			{
				userPrefs.userItems = new string[] { "addMinute" };
			}
			if (PlayerPrefs.HasKey(user + "levels"))
			{
				userPrefs.levels = PlayerPrefs.GetString(user + "levels").Split(',');
			}
			else
			{
				// A single "0" entry means the first level counts as unlocked with score 0 in
				// updateLevelsInfo.
				userPrefs.levels = new string[] { "0" };
			}
			if (PlayerPrefs.HasKey(user + "time_"))
			{
				userPrefs.time_ = PlayerPrefs.GetString(user + "time_").Split(',');
			}
			else
			{
				userPrefs.time_ = new string[] { "0" };
			}
			if (PlayerPrefs.HasKey(user + "money"))
			{
				userPrefs.money = PlayerPrefs.GetInt(user + "money");
			}
			else
			{
				userPrefs.money = 0;
			}
			if (PlayerPrefs.HasKey("cScheme"))
			{
				contrScheme = PlayerPrefs.GetString("cScheme");
			}
			if (PlayerPrefs.HasKey("rated"))
			{
				userPrefs.rated = PlayerPrefs.GetInt("rated");
			}
			else
			{
				userPrefs.rated = -1;
			}
			if (PlayerPrefs.HasKey("stars"))
			{
				userPrefs.stars = PlayerPrefs.GetInt("stars");
			}
			else
			{
				userPrefs.stars = 0;
			}
			if (PlayerPrefs.HasKey("photos"))
			{
				userPrefs.photos = PlayerPrefs.GetString("photos").Split(',');
			}
			else
			{
				userPrefs.photos = new string[0];
			}
		}
		else
		{
			userPrefs._name = user;
			userPrefs.rated = -1;
			userPrefs.stars = 0;
			userPrefs.photos = new string[0];
			userPrefs.userItems = new string[] { "addMinute" };
			userPrefs.levels = new string[] { "0" };
			userPrefs.time_ = new string[] { "0" };
			userPrefs.money = 0;
		}
		updateLevelsInfo();
	}

	public virtual string getLevelName(int val)
	{
		return levels[val]._name;
	}

	public virtual int getLevelUnlimitedCondition()
	{
		return levels[playedLevel].unlimitedCondition;
	}

	public virtual int getLevelNum(string str)
	{
		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i]._name == str)
			{
				return i;
			}
		}
		// Returns -1 when no level has that name.
		return -1;
	}

	public virtual void updateScore(int val)
	{
		// Swaps the level's old score for the new one in the total: 80 replaced by 150 raises
		// totalScore by 70.
		totalScore -= userPrefs.levelObjects[playedLevel].score;
		totalScore += val;
		userPrefs.levelObjects[playedLevel].score = val;
		userPrefs.levels[playedLevel] = val.ToString();
	}

	public virtual void updateTime(int val)
	{
		userPrefs.levelObjects[playedLevel].time_ = val;
		userPrefs.time_[playedLevel] = val.ToString();
	}

	public virtual int getTotal()
	{
		return totalScore;
	}

	public virtual int getMoney()
	{
		return userPrefs.money;
	}

	public virtual void setMoney(int val)
	{
		userPrefs.money = val;
	}

	public virtual void addMoney(int val)
	{
		userPrefs.money += val;
	}

	public virtual void updateLevelsInfo()
	{
		if (userPrefs == null)
		{
			return;
		}
		totalScore = 0;
		string[] savedScores = userPrefs.levels;
		for (int i = 0; i < savedScores.Length; i++)
		{
			if (savedScores[i] != null && savedScores[i] != string.Empty)
			{
				totalScore += UnityBuiltins.parseInt(savedScores[i]);
			}
		}
		if (userPrefs.levelObjects == null)
		{
			// Assigns the same array, so lock, score and time changes below are made on the
			// inspector's Level objects.
			userPrefs.levelObjects = levels;
		}
		UnityScript.Lang.Array scoreList = new UnityScript.Lang.Array();
		UnityScript.Lang.Array timeList = new UnityScript.Lang.Array();
		for (int j = 0; j < userPrefs.levelObjects.Length; j++)
		{
			Level value = userPrefs.levelObjects[j];
			if (unlimited)
			{
				if (value.dummy)
				{
					continue;
				}
				// In unlimited mode a level with a saved time slot and nonzero unlimitedCondition
				// keeps that time and stays open.
				if (j < userPrefs.time_.Length && value.unlimitedCondition != 0)
				{
					value.time_ = UnityBuiltins.parseInt(userPrefs.time_[j]);
					value.@lock = false;
					timeList.Push(value.time_.ToString());
					scoreList.Push(value.score.ToString());
					continue;
				}
				// The unlock check uses the previous level; the first level has none and is open.
				Level previous = userPrefs.levelObjects[j > 0 ? j - 1 : j];
				if (j == 0 || previous.time_ > 0)
				{
					value.@lock = false;
					value.score = 0;
					value.time_ = 0;
					timeList.Push(value.time_.ToString());
					scoreList.Push(value.score.ToString());
				}
				else
				{
					value.@lock = true;
				}
			}
			else if (!value.dummy)
			{
				if (j < userPrefs.levels.Length)
				{
					value.score = UnityBuiltins.parseInt(userPrefs.levels[j]);
					value.@lock = false;
					scoreList.Push(value.score.ToString());
					timeList.Push(value.time_.ToString());
				}
				else if (totalScore >= value.condition)
				{
					value.@lock = false;
					value.score = 0;
					value.time_ = 0;
					scoreList.Push(value.score.ToString());
					timeList.Push(value.time_.ToString());
				}
				else
				{
					// Locked and dummy levels add no entry, so the rewritten arrays list only
					// unlocked levels, in order.
					value.@lock = true;
				}
			}
		}
		userPrefs.time_ = (string[])timeList.ToBuiltin(typeof(string));
		userPrefs.levels = (string[])scoreList.ToBuiltin(typeof(string));
	}

	public virtual bool hasItem(string itemId)
	{
		// Item ids are global keys, not prefixed by the user key, so ownership is shared across
		// users and modes.
		return PlayerPrefs.HasKey(itemId);
	}

	public virtual void setItem(string itemId)
	{
		if (!PlayerPrefs.HasKey(itemId))
		{
			// Only presence matters; the stored 0 is never read here.
			PlayerPrefs.SetInt(itemId, 0);
		}
	}

	public virtual void delItem(string itemId)
	{
		print("try...");
		if (PlayerPrefs.HasKey(itemId))
		{
			PlayerPrefs.DeleteKey(itemId);
			print("del " + itemId);
		}
	}
}

[Serializable]
public class CurrentUser
{
	public string _name;

	public int rated;

	public int stars;

	public string[] photos;

	public string[] userItems;

	public string[] levels;

	public string[] time_;

	public int money;

	public Level[] levelObjects;
}

[Serializable]
public class Level
{
	public string _name;

	public Texture2D icon;

	public Texture2D iconRU;

	public bool @lock;

	public string[] descript;

	public string[] descriptRU;

	/// <summary>
	/// Summed saved score needed before updateLevelsInfo unlocks this level outside unlimited mode.
	/// </summary>
	public int condition;

	public int score;

	public string[] unlimitedDescription;

	public string[] unlimitedDescriptionRU;

	/// <summary>
	/// Nonzero lets a level with a saved time stay open in unlimited mode.
	/// </summary>
	public int unlimitedCondition;

	public int time_;

	/// <summary>
	/// Dummy levels are skipped by updateLevelsInfo, so their lock, score and time are left as set.
	/// </summary>
	public bool dummy;
}

[Serializable]
public class ShopItem
{
	public string id_;

	public string title_;

	public string description_;

	public string description_RU;

	public string price_;

	public string action_;

	public Texture2D bitmap_;

	public Texture2D bitmap_RU;

	public bool bought_;

	public bool active_;
}
