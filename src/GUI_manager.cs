using UnityEngine;

[System.Serializable]
public class GUI_manager : MonoBehaviour
{
    /// <summary>
    /// Prefabs assigned in the inspector; each get method instantiates one of them into the
    /// matching private field below.
    /// </summary>
    public GameObject gui_Loading;
    public GameObject gui_Lang;
    public GameObject gui_MusicBtn;
    public GameObject gui_HelpBtn;
    public GameObject gui_Title;
    public GameObject gui_Play;
    public GameObject gui_Shop;
    public GameObject gui_Opts;
    public GameObject gui_Confirmation;
    public GameObject gui_Pause;
    public GameObject gui_Game;
    public GameObject gui_Result;
    public GameObject gui_GameControl;
    public GameObject gui_StartAnim;
    public GameObject gui_FinAnim;
    public GameObject gui_Quit;
    public GameObject gui_Unlock;

    /// <summary>
    /// Live instances of the prefabs. A null or destroyed object tests false in Unity, which the
    /// guarded creators and removeOther rely on.
    /// </summary>
    private GameObject guiLoading;
    private GameObject guiLang;
    private GameObject guiMusicBtn;
    private GameObject guiHelpBtn;
    private GameObject guiTitle;
    private GameObject guiPlay;
    private GameObject guiShop;
    private GameObject guiOptions;
    private GameObject guiConfirmation;
    private GameObject guiPause;
    private GameObject guiGame;
    private GameObject guiResult;
    private GameObject guiGameControl;
    private GameObject guiStartAnim;
    private GameObject guiFinAnim;
    private GameObject guiQuit;
    private GameObject guiUnlock;
    private Camera cam;

    [HideInInspector]
    public SoundManager soundManager;
    [HideInInspector]
    public float pagging;
    [HideInInspector]
    public float maxButtonHeight;
    [HideInInspector]
    public string guiMode;

    [System.NonSerialized]
    public static GUI_manager I;

    public GUI_manager()
    {
        pagging = 10f;
    }

    public virtual void Awake() => I = this;

    public virtual void Start()
    {
        cam = Camera.main;

        // Computed once from the screen height at start, so later resolution changes are not
        // picked up.
        calculateButtonHeight();
        soundManager = SoundManager.I;
        // The music button is created once and kept across scenes. removeOther does not track it,
        // so it stays through every screen change.
        guiMusicBtn = (GameObject) Instantiate(gui_MusicBtn, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiMusicBtn);
    }

    public virtual void getLoading()
    {
        // Created only if absent, so repeated calls keep one instance; without DontDestroyOnLoad
        // it goes away on a normal scene load.
        if (!guiLoading) guiLoading = (GameObject) Instantiate(gui_Loading, Vector3.zero, Quaternion.identity);
    }

    public virtual void getLang()
    {
        if (!guiLang) guiLang = (GameObject) Instantiate(gui_Lang, Vector3.zero, Quaternion.identity);
    }

    public virtual void getHelpButton()
    {
        // Guarded like getLoading; removeOther does not touch the help button, so only
        // removeHelpButton destroys it.
        if (!guiHelpBtn) guiHelpBtn = (GameObject) Instantiate(gui_HelpBtn, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiHelpBtn);
    }

    public virtual void removeHelpButton()
    {
        if (guiHelpBtn) Destroy(guiHelpBtn);
    }

    public virtual void getTitle()
    {
        removeOther();
        guiMode = "title";
        guiTitle = (GameObject) Instantiate(gui_Title, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiTitle);
    }

    public virtual void getShop()
    {
        removeOther();
        guiMode = "shop";
        guiShop = (GameObject) Instantiate(gui_Shop, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiShop);
    }

    public virtual void getQuit()
    {
        removeOther();
        guiMode = "quit";
        // Unlike the other screens, the quit screen is not marked DontDestroyOnLoad.
        guiQuit = (GameObject) Instantiate(gui_Quit, Vector3.zero, Quaternion.identity);
    }

    public virtual void getPlay()
    {
        removeOther();
        guiMode = "play";
        guiPlay = (GameObject) Instantiate(gui_Play, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiPlay);
    }

    public virtual void getOptions()
    {
        removeOther();
        guiMode = "options";
        // removeOther has just nulled guiOptions, so this guard always creates a fresh options
        // screen here; SetActive(true) matters because getConfirmation may deactivate the reused
        // copy.
        if (!guiOptions) guiOptions = (GameObject) Instantiate(gui_Opts, Vector3.zero, Quaternion.identity);
        guiOptions.SetActive(true);
        DontDestroyOnLoad(guiOptions);
    }

    /// <summary>
    /// Clears the screens and sets the mode without instantiating any prefab.
    /// </summary>
    public virtual void getHighscores()
    {
        removeOther();
        guiMode = "highscores";
    }

    public virtual void getGame()
    {
        removeOther();
        // The HUD and the control panel are created together; setTime, setScore, getPause and
        // getUnpause all depend on them existing.
        guiMode = "game";
        guiGame = (GameObject) Instantiate(gui_Game, Vector3.zero, Quaternion.identity);
        guiGameControl = (GameObject) Instantiate(gui_GameControl, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiGame);
        DontDestroyOnLoad(guiGameControl);
    }

    public virtual void getPause()
    {
        // Does not call removeOther: the control panel is hidden, the HUD stays visible and the
        // pause overlay is reused. It requires getGame to have run, or guiGameControl is null and
        // this throws.
        guiMode = "pause";
        soundManager.setMenu();
        if (guiConfirmation) guiConfirmation.SetActive(false);
        guiGameControl.SetActive(false);
        guiGame.SetActive(true);
        if (!guiPause) guiPause = (GameObject) Instantiate(gui_Pause, Vector3.zero, Quaternion.identity);
        guiPause.SetActive(true);
    }

    public virtual void getUnpause()
    {
        guiMode = "game";
        soundManager.setGame();
        // Requires guiPause from an earlier getPause.
        guiPause.SetActive(false);
        guiGameControl.SetActive(true);
    }

    public virtual void getConfirmation()
    {
        if (!guiConfirmation)
            guiConfirmation = (GameObject) Instantiate(gui_Confirmation, Vector3.zero, Quaternion.identity);

        // Every other visible overlay is hidden so only the dialog shows. The text pair follows
        // guiMode and the SceneManager.I.ru language flag; in any other mode mess stays null and
        // is passed on as null.
        guiConfirmation.SetActive(true);
        if (guiGame) guiGame.SetActive(false);
        if (guiOptions) guiOptions.SetActive(false);
        if (guiPause) guiPause.SetActive(false);
        string[] mess = null;
        switch (guiMode)
        {
            case "pause":
                if (!SceneManager.I.ru) mess = new[] {"You sure?", "All progress will be lost!"};
                else mess = new[] {"В меню?", "Прогресс уровня исчезнет!"};
                break;
            case "shop":
                if (!SceneManager.I.ru) mess = new[] {"Want this?", "Tap OK to buy."};
                else mess = new[] {"Хочешь купить?", "Жми!"};
                break;
            case "options":
                if (!SceneManager.I.ru) mess = new[] {"You crazy?", "You really want this?"};
                else mess = new[] {"Вы уверены?", "Все достижения исчезнут!"};
                break;
        }

        guiConfirmation.GetComponent<GUI_confirmation_JS>().mess(mess);
    }

    public virtual void getUnlock(int num, bool unlimitedMode, Texture2D tex)
    {
        removeOther();
        if (!guiUnlock) guiUnlock = (GameObject) Instantiate(gui_Unlock, Vector3.zero, Quaternion.identity);
        guiUnlock.SetActive(true);
        // removeOther has nulled guiUnlock, so a new unlock screen is built and initialised with
        // the given arguments on every call.
        guiUnlock.GetComponent<GUI_unlock_JS>().init(num, unlimitedMode, tex);
    }

    public virtual void getAccept()
    {
        // After "pause", accepting calls getPlay, whose removeOther destroys the HUD, controls,
        // pause and confirmation. After "options", the options screen is rebuilt and then
        // UserPreferences is reset.
        guiConfirmation.SetActive(false);
        switch (guiMode)
        {
            case "pause":
                getPlay();
                break;
            case "shop":
                break;
            case "options":
                getOptions();
                UserPreferences.I.reset();
                break;
        }
    }

    public virtual void getCancelation()
    {
        // Cancelling returns to where the dialog was opened: getPause re-shows the pause overlay
        // that getConfirmation hid, and getOptions rebuilds the options screen it deactivated.
        guiConfirmation.SetActive(false);
        switch (guiMode)
        {
            case "pause":
                getPause();
                break;
            case "shop":
                break;
            case "options":
                getOptions();
                break;
        }
    }

    public virtual void addCountDown()
    {
        soundManager.setGame();
        // The countdown is kept across loads and is not in removeOther; only removeCountDown
        // destroys it. UserControl.startGame therefore calls getGame before removeCountDown
        // without losing it.
        guiStartAnim =
            (GameObject) Instantiate(gui_StartAnim, new Vector3(0, 100, 0), Quaternion.identity);
        DontDestroyOnLoad(guiStartAnim);
    }

    public virtual void removeCountDown()
    {
        if (guiStartAnim) Destroy(guiStartAnim);
    }

    /// <summary>
    /// Both assume guiGame exists and carries GUI_game_JS; after removeOther has nulled it, these
    /// calls throw.
    /// </summary>
    public virtual void setTime(float val) => guiGame.GetComponent<GUI_game_JS>().setTime(val);
    public virtual void setScore(int val) => guiGame.GetComponent<GUI_game_JS>().setScore(val);

    public virtual void getPausePopup()
    {
    }

    public virtual void getGameOver()
    {
        // Music switches to menu mode and all screens, including the HUD, are cleared before the
        // finishing animation plays. The result screen comes later through getResult.
        soundManager.setMenu();
        removeOther();
        guiMode = "result";
        guiFinAnim = (GameObject) Instantiate(gui_FinAnim, new Vector3(0, 100, 0), Quaternion.identity);
    }

    public virtual void getResult()
    {
        // Skips removeOther, so only the finishing animation is replaced; guiMode stays "result".
        if (guiFinAnim) Destroy(guiFinAnim);
        guiFinAnim = null;
        guiResult = (GameObject) Instantiate(gui_Result, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(guiResult);
    }

    public virtual void removeOther()
    {
        // Each field is nulled as well as destroyed, because Destroy is deferred to the end of the
        // frame and the guarded creators test the field. The music button, help button, loading
        // screen and countdown are not touched here.
        if (guiLang) Destroy(guiLang);
        guiLang = null;
        if (guiTitle) Destroy(guiTitle);
        guiTitle = null;
        if (guiPlay) Destroy(guiPlay);
        guiPlay = null;
        if (guiShop) Destroy(guiShop);
        guiShop = null;
        if (guiOptions) Destroy(guiOptions);
        guiOptions = null;
        if (guiResult) Destroy(guiResult);
        guiResult = null;
        if (guiGame) Destroy(guiGame);
        guiGame = null;
        if (guiGameControl) Destroy(guiGameControl);
        guiGameControl = null;
        if (guiFinAnim) Destroy(guiFinAnim);
        guiFinAnim = null;
        if (guiResult) Destroy(guiResult);
        guiResult = null;
        if (guiPause) Destroy(guiPause);
        guiPause = null;
        if (guiConfirmation) Destroy(guiConfirmation);
        guiConfirmation = null;
        if (guiQuit) Destroy(guiQuit);
        guiQuit = null;
        if (guiUnlock) Destroy(guiUnlock);
        guiUnlock = null;
        if (guiShop) Destroy(guiShop);
        guiShop = null;
    }

    private void calculateButtonHeight()
    {
        float screenHeight = Screen.height;
        // Half the screen height split three ways, i.e. one sixth: 1080 px gives 180.
        maxButtonHeight = screenHeight*.5f/3f;
    }
}
