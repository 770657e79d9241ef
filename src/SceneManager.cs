/*
 * Bootstraps the game and switches scenes: Start registers the singleton, keeps the GUI camera,
 * itself and a spawned user object alive across scene loads, loads preferences, sets up sound and
 * loads a random level. Update waits for the load to finish, hides the loading text and, on the
 * first finish only, starts the purchase service and shows the title. Mode switches save the
 * current preferences before reloading them under the other mode's key.
 */
using System;
using UnityEngine;

[Serializable]
public class SceneManager : MonoBehaviour
{
	[HideInInspector]
	public bool ru;

	[HideInInspector]
	public bool unlimitedMode;

	public GameObject catControler;

	public bool unlimitedButton;

	[HideInInspector]
	public string controlScheme;

	[HideInInspector]
	public GameObject user;

	[HideInInspector]
	public Vector3 initUserPos;

	[HideInInspector]
	public bool paused;

	[HideInInspector]
	public bool played;

	private UserPreferences userPreferences;

	[HideInInspector]
	public string scene;

	private GUIText loadingText;

	private bool loadingLevel;

	private GUI_manager guiManager;

	private bool firstStart;

	private openIAB_JS openIAB_js;

	[NonSerialized]
	public static SceneManager I;

	public SceneManager()
	{
		controlScheme = "Classic";
		initUserPos = new Vector3(0f, 0.7f, 0f);
	}

	public virtual void Start()
	{
		I = this;
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("GuiCamera"));
		loadingText = (GUIText)GetComponent(typeof(GUIText));
		Vector2 pixelOffset = loadingText.pixelOffset;
		pixelOffset.x = 10;
		loadingText.pixelOffset = pixelOffset;
		Vector2 pixelOffset2 = loadingText.pixelOffset;
		pixelOffset2.y = 10;
		loadingText.pixelOffset = pixelOffset2;
		loadingText.enabled = true;
		UnityEngine.Object.DontDestroyOnLoad(this);
		userPreferences = UserPreferences.I;
		userPreferences.loadPrefs();
		controlScheme = userPreferences.contrScheme;
		if (Application.systemLanguage.ToString() == "Russian")
		{
			ru = true;
		}
		openIAB_js = openIAB_JS.I;
		if (!unlimitedButton)
		{
			// An unlimited button set in the inspector stays on; otherwise it depends on whether
			// the purchase key is stored.
			unlimitedButton = userPreferences.hasItem("unlimited_time_mode");
		}
		user = (GameObject)UnityEngine.Object.Instantiate(catControler, initUserPos, Quaternion.identity);
		UnityEngine.Object.DontDestroyOnLoad(user);
		guiManager = GUI_manager.I;
		guiManager.getLoading();
		unlimitedMode = false;
		paused = true;
		played = false;
		// Runs after the user is spawned because SoundManager attaches its audio sources to that
		// user object.
		SoundManager.I.init();
		// Random.value in 0..1 doubled and rounded gives index 0, 1 or 2, so levels must hold at
		// least three entries.
		int levelIndex = (int)Mathf.Round(UnityEngine.Random.value * 2f);
		string lev = userPreferences.levels[levelIndex]._name;
		getLevel(lev, false);
	}

	public virtual void startApp()
	{
		if (!firstStart)
		{
			startService();
			guiManager.getTitle();
			firstStart = true;
		}
	}

	public virtual void startService()
	{
		StartCoroutine_Auto(openIAB_js.startService());
	}

	public virtual void setControlScheme(string cScheme)
	{
		controlScheme = cScheme;
		userPreferences.contrScheme = cScheme;
	}

	public virtual void setUnlimited()
	{
		unlimitedMode = true;
		// Saving before the flag change writes current progress under the old key; loadPrefs then
		// reads from the key for the new mode.
		userPreferences.savePrefs();
		userPreferences.setUnlimited();
		userPreferences.loadPrefs();
	}

	public virtual void setLimited()
	{
		unlimitedMode = false;
		userPreferences.savePrefs();
		userPreferences.setLimited();
		userPreferences.loadPrefs();
	}

	public virtual void Update()
	{
		if (loadingLevel && !Application.isLoadingLevel)
		{
			loadingText.enabled = false;
			loadingLevel = false;
			startApp();
		}
	}

	public virtual int getLevelNum()
	{
		return userPreferences.getLevelNum(scene);
	}

	public virtual void getLevel(string lev, bool game)
	{
		loadingText.enabled = true;
		if (ru)
		{
			loadingText.text = "Загрузка...";
		}
		else
		{
			loadingText.text = "Loading...";
		}
		loadingLevel = true;
		if (lev == null)
		{
			// A null name reloads the current scene.
			lev = scene;
		}
		Statistics statistics = Statistics.I;
		// Cleared before loading so DamageItem objects in the new scene build the counts and
		// totals from zero.
		statistics.countOfObjects = 0;
		statistics.totalScore = 0;
		Application.LoadLevel(lev);
		scene = lev;
		if (game)
		{
			userPreferences.playedLevel = userPreferences.getLevelNum(scene);
			StartCoroutine_Auto(UserControl.I.startGame());
		}
	}

	public virtual void gameOver()
	{
		UserControl.I.endGame();
		GUI_manager.I.getGameOver();
	}

	public virtual void setPause()
	{
		paused = true;
		UserControl.I.setPause();
	}

	public virtual void setPlay()
	{
		if (paused)
		{
			paused = false;
			UserControl.I.setPlay();
		}
	}
}
