// Does Unity's part: builds in code the boot scene, the prefabs and the level scenes that Unity would load. Art is blank.
using System;
using UnityEngine;

/// <summary>
/// Boot has to run before any level loads: it fills smash, glassChunks and bookChunks, which
/// Breakable hands to every breakable object. It also registers one builder per level name, which
/// Application.LoadLevel reaches through Engine.scenes.
/// </summary>
public static class Scene
{
	/// <summary>
	/// A name's position is its level index. Boot passes that index to Room, and Levels reads the
	/// same index in its conditions and targets arrays, so those arrays must be at least this long
	/// or Levels throws.
	/// </summary>
	public static readonly string[] levelNames = { "Kitchen", "Bedroom", "Garden", "Attic", "Soon" };
	/// <summary>
	/// These prefab objects are shared by every breakable in every level. They are fields rather
	/// than locals because the level builders run long after Boot returns.
	/// </summary>
	static GameObject smash;
	static GameObject[] glassChunks, bookChunks;

	/// <summary>
	/// The size only sets width and height. The name is what Program prints for a texture, so it is
	/// what tells textures apart on the text screen.
	/// </summary>
	static Texture2D Tex(string name, int width = 300, int height = 100) => new Texture2D(width, height) { name = name };
	static Sprite Sprite(string name) => new Sprite { name = name };
	static AudioClip Clip(string name, float length = 0.5f) => new AudioClip { name = name, length = length };
	/// <summary>
	/// Rus("back", "shop") gives two 300×100 textures named back_ru and shop_ru, in the order
	/// given.
	/// </summary>
	static Texture2D[] Rus(params string[] names) => Array.ConvertAll(names, n => Tex(n + "_ru"));

	/// <summary>A child of parent with the given components, added in that order.</summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		// Components are added in the order listed. Engine.Frame and SendAll walk scripts in list
		// order, so this is the order in which Start, Update and sent messages reach them, and the
		// comment in GameControl relies on it.
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>A child with a GUITexture showing tex, then the given scripts.</summary>
	static GameObject Gui(GameObject parent, string name, Texture2D tex, params Type[] scripts)
	{
		// The GUITexture comes ahead of the scripts. No pixelInset is set here, and Engine matches
		// taps against pixelInset, so a button can be tapped only after a script has placed it.
		GameObject g = Child(parent, name, typeof(GUITexture));
		// tex may be null, as for the unlock icon. Screen lists a GUITexture only once it has a
		// texture.
		g.GetComponent<GUITexture>().texture = tex;
		foreach (Type t in scripts) g.AddComponent(t);
		return g;
	}

	static GameObject Text(GameObject parent, string name, string text = "")
	{
		GameObject g = Child(parent, name, typeof(GUIText));
		// With the default empty text, Screen leaves the label out until a script fills it.
		g.GetComponent<GUIText>().text = text;
		return g;
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		// The object is built outside the scene, so its scripts get no Awake, Start or Update and
		// Find misses it. Its copies from Engine.Copy have their scripts reset so that they are
		// woken and started afresh.
		GameObject g = Engine.Prefab(name);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// Each event calls the named method on every live script of the object once the Animator's own
	/// clock passes that time. The clock starts at 0 and, at speed 1, gains 1/30 s for each frame
	/// the object is active in the scene, so an event at 0.6 s comes about 18 frames in.
	/// </summary>
	static void Events(GameObject g, params (float, string)[] events) => g.AddComponent<Animator>().events.AddRange(events);

	/// <summary>The boot scene: what the scripts look up by name, with their inspector values.</summary>
	public static void Boot()
	{
		foreach (string name in levelNames)
		{
			// n is a new local on each pass, so each closure keeps its own index. IndexOf returns
			// the first match, so a repeated name would build the earlier level.
			int n = Array.IndexOf(levelNames, name);
			Engine.scenes[name] = () => Room(n);
		}
		// The FX root holds the script and the visible sprite sits on a child. The Animator on the
		// root sends explo 0.6 s after a copy starts advancing.
		smash = Prefab("Smash_FX", typeof(Smash_Fx_JS));
		smash.GetComponent<Smash_Fx_JS>().rus = Sprite("smash_ru");
		Child(smash, "Smash_Smash", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Sprite("smash");
		Events(smash, (0.6f, "explo"));
		glassChunks = new[] { Chunk("GlassChunk1"), Chunk("GlassChunk2") };
		bookChunks = new[] { Chunk("Page1"), Chunk("Page2") };

		// This object is only a name: it has no Camera component, so Camera.main passes it over.
		// Camera.main returns the first enabled Camera among active scene objects, such as the one
		// inside a copied cat.
		new GameObject("GuiCamera");
		// Every screen that GUI_manager can show is a prefab stored in one of its fields below.
		// None of those screens is in the scene until a script copies it.
		var core = new GameObject("CoreObject");
		core.AddComponent<GUIText>();
		core.AddComponent<UserPreferences>().levels = Levels();
		SoundManager sound = core.AddComponent<SoundManager>();
		// The two loops last 30 s and the other clips 0.5 s. A non-looping AudioSource reports
		// isPlaying for that long, which is 900 or 15 frames at 30 frames a second.
		sound.mainLoop = Clip("mainLoop", 30);
		sound.menuLoop = Clip("menuLoop", 30);
		sound.btnSound = Clip("btn");
		sound.acceptSound = Clip("accept");
		sound.declineSound = Clip("decline");
		core.AddComponent<Statistics>();
		GUI_manager gui = core.AddComponent<GUI_manager>();
		gui.gui_Loading = Loading();
		gui.gui_Lang = Lang();
		gui.gui_MusicBtn = MusicButton();
		gui.gui_HelpBtn = Prefab("gui_HelpBtn", typeof(GUI_HelpButton_JS));
		Gui(gui.gui_HelpBtn, "GUI_Pause_Button", Tex("help", 100, 100));
		gui.gui_Title = Title();
		gui.gui_Play = Play();
		gui.gui_Shop = Shop();
		gui.gui_Opts = Options();
		gui.gui_Confirmation = Confirmation();
		gui.gui_Pause = Pause();
		gui.gui_Game = Game();
		gui.gui_GameControl = GameControl();
		gui.gui_StartAnim = Countdown();
		gui.gui_FinAnim = EndScene();
		gui.gui_Result = Result();
		gui.gui_Quit = Prefab("gui_Quit", typeof(GUI_quit_JS));
		Gui(gui.gui_Quit, "GUI_quit_bg", Tex("panel", 64, 64));
		Text(gui.gui_Quit, "GUI_quit_FirstLine");
		gui.gui_Unlock = Unlock();
		// The cat is a prefab too, so no cat exists in a level until a script copies this one.
		core.AddComponent<SceneManager>().catControler = Cat();
		// Billing, a child of CoreObject, is destroyed only along with it: Engine.Load kills root
		// objects that are not kept, and Kill takes their children with them.
		Child(core, "Billing", typeof(GUIText), typeof(openIAB_JS)).GetComponent<openIAB_JS>().shopItems = ShopItems();
	}

	static Level[] Levels()
	{
		// These arrays are read by index. Attic, at index 3, gets condition 2000,
		// unlimitedCondition 1800 and the lines "Score 2000" and "to unlock"; Soon, with 0 and 0,
		// is the one marked dummy.
		int[] conditions = { 0, 0, 0, 2000, 0 }, targets = { 600, 1200, 1200, 1800, 0 };
		var levels = new Level[levelNames.Length];
		for (int i = 0; i < levels.Length; i++)
		{
			string name = levelNames[i];
			levels[i] = new Level
			{
				_name = name, icon = Tex("icon_" + name, 300, 400), iconRU = Tex("icon_" + name + "_ru", 300, 400),
				descript = new[] { "Score " + conditions[i], "to unlock" }, descriptRU = new[] { "Набери " + conditions[i], "чтобы открыть" },
				unlimitedDescription = new[] { "Finish the level", "before" }, unlimitedDescriptionRU = new[] { "Пройди уровень", "перед этим" },
				condition = conditions[i], unlimitedCondition = targets[i], dummy = name == "Soon"
			};
		}
		return levels;
	}

	static ShopItem[] ShopItems()
	{
		// Every item has the same fixed price string. Only the three unlock items carry an action;
		// the others keep null.
		ShopItem Item(string id, string title, string description, string descriptionRU, string action = null) => new ShopItem
		{
			id_ = id, title_ = title, description_ = description, description_RU = descriptionRU, price_ = "$0.99", action_ = action,
			bitmap_ = Tex("shop_" + id, 300, 400), bitmap_RU = Tex("shop_" + id + "_ru", 300, 400)
		};
		return new[]
		{
			Item("double_jump", "Double jump", "Jump again;in the air", "Прыжок;в воздухе"),
			Item("1_minute_plus", "One more minute", "A minute more;in every round", "Ещё минута;в каждом раунде"),
			Item("unlimited_time_mode", "Unlimited mode", "Play without;a timer", "Игра;без таймера"),
			Item("unlock2", "Unlock level 2", "Opens level 2", "Открывает уровень 2", "unlock"),
			Item("unlock3", "Unlock level 3", "Opens level 3", "Открывает уровень 3", "unlock"),
			Item("unlock4", "Unlock level 4", "Opens level 4", "Открывает уровень 4", "unlock")
		};
	}

	/// <summary>The cat, with its camera rig and paws.</summary>
	static GameObject Cat()
	{
		GameObject cat = Prefab("Cat", typeof(CharacterController), typeof(UserControl), typeof(Relationship), typeof(UserSounds), typeof(PawsControl), typeof(AnimationControl));
		UserSounds sounds = cat.GetComponent<UserSounds>();
		sounds.footstepsClip = Clip("footsteps", 1);
		sounds.jumpClip = Clip("jump");
		sounds.landingClip = Clip("landing");
		sounds.paw1Clip = Clip("paw1");
		sounds.paw2Clip = Clip("paw2");
		sounds.randomMeow = new[] { Clip("meow1"), Clip("meow2") };
		GameObject camera = Child(cat, "Camera", typeof(Camera));
		Child(cat, "CamObjectIdle").transform.position = new Vector3(0, 0.3f, -0.6f);
		GameObject flee = Child(cat, "CamObjectFlee");
		flee.transform.position = new Vector3(0, 1.2f, -2.5f);
		flee.transform.rotation = Quaternion.Euler(20, 0, 0);
		Animation paws = Child(camera, "Paws01_anim", typeof(Animation)).GetComponent<Animation>();
		// Each clip lasts 0.4 s, so isPlaying stays true for 12 frames after Play. Play does
		// nothing while the paws' object is inactive.
		foreach (string clip in new[] { "SmashLeft", "SmashRight", "SmashBoth" }) paws.AddClip(new AnimationClip { length = 0.4f }, clip);
		return cat;
	}

	/// <summary>
	/// Each chunk carries a Rigidbody, so a copy in the scene falls under gravity at 9.81 per
	/// second squared and stops at y = 0.
	/// </summary>
	static GameObject Chunk(string name) => Prefab(name, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(DebrisToSleep));

	/// <summary>A level scene: breakable objects, two within the cat's reach from its start, and the air zone in the first.</summary>
	static void Room(int n)
	{
		// Vase (glass) and Book (page chunks) stand close to the origin, 0.2 and 0.25 along z.
		// Jug, which is glass, stands farther off at x 1.5, z 2.
		Breakable("Vase", new Vector3(0, 0, 0.2f), true);
		Breakable("Book", new Vector3(0.1f, 0, 0.25f), false);
		Breakable("Jug", new Vector3(1.5f, 0, 2), true);
		// Only index 0, Kitchen, goes on to get the air zone; every other level ends here.
		if (n > 0) return;
		var zone = new GameObject("AirZone");
		zone.transform.position = new Vector3(0, 0, 3);
		zone.transform.localScale = new Vector3(2, 2, 2);
		zone.AddComponent<Renderer>();
		zone.AddComponent<airZone_JS>();
	}

	static void Breakable(string name, Vector3 position, bool glass)
	{
		var g = new GameObject(name);
		// The object starts on the ground at y = 0. Each Rigidbody step adds gravity, finds y at
		// or below 0 and zeroes the velocity, so the object stays in place until something pushes
		// it.
		g.transform.position = position;
		g.AddComponent<Rigidbody>();
		g.AddComponent<Renderer>();
		DamageItem item = g.AddComponent<DamageItem>();
		item.impactSound = Clip(name + "_hit");
		item.crushSound = Clip(name + "_crush");
		item.crush = smash;
		// What one object can score (one hit and the crush) is what it registers.
		item.maxImpactPoints = item.impactPoints;
		// Glass objects get the two glass chunks and all others the two page chunks. Either way,
		// the debris script holds the shared prefab array, not copies of it.
		if (glass) g.AddComponent<GlassDebris_001>().chunks = glassChunks;
		else g.AddComponent<bookDebris_001>().chunks = bookChunks;
	}

	static GameObject Loading()
	{
		GameObject g = Prefab("gui_Loading", typeof(Start_JS));
		Gui(g, "fill", Tex("loading_fill", 4, 4));
		Gui(g, "icon", Tex("loading_icon", 256, 256));
		Text(g, "loading", "Loading...");
		return g;
	}

	static GameObject Lang()
	{
		GameObject g = Prefab("gui_Lang", typeof(GUI_lang_JS));
		Gui(g, "GUI_lang_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_lang_ru", Tex("lang_ru", 200, 100), typeof(rus_btn));
		Gui(g, "GUI_lang_uk", Tex("lang_uk", 200, 100), typeof(uk_btn));
		return g;
	}

	static GameObject MusicButton()
	{
		GameObject g = Prefab("gui_MusicBtn", typeof(GUI_Music_JS));
		Gui(g, "GUI_Music_noMusic", Tex("music_off", 100, 100), typeof(musicOff));
		Gui(g, "GUI_Music_music", Tex("music_on", 100, 100), typeof(musicOn));
		return g;
	}

	static GameObject Title()
	{
		GameObject g = Prefab("gui_Title", typeof(GUI_title_JS));
		g.GetComponent<GUI_title_JS>().rus = Rus("title", "play", "options", "highscores", "unlimited");
		Gui(g, "GUI_title_title", Tex("title", 400, 300));
		Gui(g, "GUI_title_HighScores", Tex("highscores"), typeof(HiScorBtn));
		Gui(g, "GUI_title_Options", Tex("options"), typeof(OptsBtn));
		Gui(g, "GUI_title_Unlimited", Tex("unlimited"), typeof(UnlimitedBtn));
		Gui(g, "GUI_title_Play", Tex("play"), typeof(PlayBtn));
		return g;
	}

	static GameObject Play()
	{
		GameObject g = Prefab("gui_Play", typeof(GUI_play), typeof(SlideScript));
		GUI_play play = g.GetComponent<GUI_play>();
		play.rus = Rus("back", "shop");
		Gui(g, "GUI_game_scoreBG", Tex("score_bg"), typeof(GUIText));
		Gui(g, "GUI_play_back", Tex("back"), typeof(GUI_play_backBtn));
		Gui(g, "GUI_play_shop", Tex("shop"), typeof(GUI_play_shopBtn));
		// levelPlace is a prefab kept in GUI_play, not in the scene. Its GUITexture is added
		// before the two scripts, and its DescText and Lock children come with every copy.
		play.levelPlace = Prefab("levelPlace", typeof(GUITexture), typeof(GUI_play_place), typeof(GUI_play_startBtn));
		Text(play.levelPlace, "DescText");
		Gui(play.levelPlace, "Lock", Tex("lock", 100, 100));
		return g;
	}

	static GameObject Shop()
	{
		GameObject g = Prefab("gui_Shop", typeof(GUI_shop), typeof(SlideScript));
		GUI_shop shop = g.GetComponent<GUI_shop>();
		shop.rus = Rus("back");
		Gui(g, "GUI_shop_back", Tex("back"), typeof(GUI_shop_backBtn));
		shop.shopItem_prefab = Prefab("shopItem", typeof(GUITexture), typeof(GUI_shop_item), typeof(GUI_shop_buyBtn));
		Text(shop.shopItem_prefab, "DescText");
		Text(shop.shopItem_prefab, "CostText");
		Gui(shop.shopItem_prefab, "bought", Tex("bought", 100, 100));
		return g;
	}

	static GameObject Options()
	{
		GameObject g = Prefab("gui_Opts", typeof(GUI_options_placements), typeof(GUI_options_JS));
		g.GetComponent<GUI_options_placements>().rus = Rus("back", "music", "sound", "clear", "control_cat", "control_classic");
		Gui(g, "GUI_options_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_options_BackBtn", Tex("back"), typeof(GUI_options_backBtn));
		Gui(g, "GUI_options_controlCat", Tex("control_cat"), typeof(conrolCat));
		Gui(g, "GUI_options_controlClassic", Tex("control_classic"), typeof(conrolClassic));
		Text(g, "GUI_options_controlTitle");
		Gui(g, "GUI_options_ClearBtn", Tex("clear"), typeof(ClearBtn));
		Gui(g, "GUI_options_title1", Tex("music"));
		Gui(g, "GUI_options_slider1", Tex("knob", 64, 64));
		Gui(g, "GUI_options_title2", Tex("sound"));
		Gui(g, "GUI_options_slider2", Tex("knob", 64, 64));
		Gui(g, "GUI_options_sliderbar1", Tex("bar", 400, 20));
		Gui(g, "GUI_options_sliderbar2", Tex("bar", 400, 20));
		return g;
	}

	static GameObject Confirmation()
	{
		GameObject g = Prefab("gui_Confirmation", typeof(GUI_confirmation_JS));
		Gui(g, "GUI_confirmation_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_confirmation_OK", Tex("ok", 100, 100), typeof(GUI_confirmation_OK_btn));
		Gui(g, "GUI_confirmation_X", Tex("x", 100, 100), typeof(GUI_confirmation_X_btn));
		Text(g, "GUI_confirmation_FirstLine");
		Text(g, "GUI_confirmation_SecondLine");
		return g;
	}

	static GameObject Pause()
	{
		GameObject g = Prefab("gui_Pause", typeof(GUI_pause_JS));
		g.GetComponent<GUI_pause_JS>().rus = Rus("menu", "resume");
		Gui(g, "GUI_pause_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_pause_resume", Tex("resume"), typeof(ResumeBtn));
		Gui(g, "GUI_pause_menu", Tex("menu"), typeof(MenuBtn));
		return g;
	}

	static GameObject Game()
	{
		GameObject g = Prefab("gui_Game", typeof(GUI_game_JS));
		Gui(g, "GUI_game_pauseBtn", Tex("pause", 100, 100), typeof(PauseBtn));
		Gui(g, "GUI_game_timerBG", Tex("timer_bg"), typeof(GUIText));
		Gui(g, "GUI_game_scoreBG", Tex("score_bg"), typeof(GUIText));
		return g;
	}

	static GameObject GameControl()
	{
		// The joystick reads the control scheme in its Start, before the layout calls its initValues.
		GameObject g = Prefab("gui_GameControl", typeof(GUI_joystics_JS), typeof(GUI_joystics_placeElements));
		Gui(g, "GUI_move_base", Tex("joystick_base", 256, 256));
		Gui(g, "GUI_move_dot", Tex("joystick_dot", 64, 64));
		Gui(g, "GUI_jump", Tex("jump", 128, 128));
		Gui(g, "GUI_pawR", Tex("paw", 128, 128));
		Gui(g, "GUI_pawL", Tex("paw", 128, 128));
		return g;
	}

	static GameObject Countdown()
	{
		GameObject g = Prefab("gui_StartAnim", typeof(strtAnimationScripts));
		strtAnimationScripts s = g.GetComponent<strtAnimationScripts>();
		s.clip1 = Clip("countdown");
		s.clip2 = Clip("go");
		s.go = new[] { Sprite("go"), Sprite("go_ru") };
		Child(g, "go", typeof(SpriteRenderer));
		// Three countdown ticks a second apart, at 0.5, 1.5 and 2.5 s, are followed by the go clip
		// at 3.5 s, about 105 frames after the copy starts advancing. If speed is 0 when an event
		// fires, the clock stops at that event.
		Events(g, (0.5f, "playClip1"), (1.5f, "playClip1"), (2.5f, "playClip1"), (3.5f, "playClip2"));
		return g;
	}

	static Message[] Lines(params string[][] groups) => Array.ConvertAll(groups, m => new Message { message = m });

	static GameObject EndScene()
	{
		GameObject g = Prefab("gui_FinAnim", typeof(WinAnim_script));
		WinAnim_script w = g.GetComponent<WinAnim_script>();
		w.cats = new[] { Sprite("cat_bored"), Sprite("cat_pleased"), Sprite("cat_proud") };
		w.farmers = new[] { Sprite("farmer_calm"), Sprite("farmer_angry"), Sprite("farmer_furious") };
		w.messages = Lines(new[] { "Nothing broken?;Good cat." }, new[] { "Who did this?;Bad cat!" }, new[] { "My house!;Out, cat!" });
		w.messagesRU = Lines(new[] { "Ничего не разбито?;Хороший кот." }, new[] { "Кто это сделал?;Плохой кот!" }, new[] { "Мой дом!;Вон, кот!" });
		w.catMessages = Lines(new[] { "Meh." }, new[] { "Purr." }, new[] { "MEOW!" });
		w.catMessagesRU = Lines(new[] { "Мда." }, new[] { "Мурр." }, new[] { "МЯУ!" });
		w.catSounds = new[] { Clip("cat_meh"), Clip("cat_purr"), Clip("cat_meow") };
		w.manSounds = new[] { Clip("man_sigh"), Clip("man_shout"), Clip("man_yell") };
		w.rus = Sprite("tap_anywhere_ru");
		GameObject tap = Child(g, "tapAnywhere");
		Child(tap, "tex", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Sprite("tap_anywhere");
		Child(g, "Cat", typeof(SpriteRenderer));
		Child(g, "Farmer", typeof(SpriteRenderer));
		Child(g, "FarmerText", typeof(TextMesh));
		Child(g, "CatText", typeof(TextMesh));
		Gui(g, "btn", Tex("blank", 4, 4), typeof(btn_tap));
		// The man's sound comes at 0.5 s, proceedAnim at 1 s, the cat's sound at 1.5 s and endAnim
		// at 2.5 s, which is about 15, 30, 45 and 75 frames in.
		Events(g, (0.5f, "playManSound"), (1f, "proceedAnim"), (1.5f, "playCatSound"), (2.5f, "endAnim"));
		return g;
	}

	static GameObject Result()
	{
		GameObject g = Prefab("gui_Result", typeof(GUI_result_placeElements), typeof(GUI_result_JS));
		g.GetComponent<GUI_result_placeElements>().rus = Rus("replay", "continue");
		Gui(g, "GUI_result_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_result_replay", Tex("replay"), typeof(GUI_result_replay));
		Gui(g, "GUI_result_continue", Tex("continue"), typeof(GUI_result_continue));
		// Rows 1 to 4 give eight labels, GUI_1_left to GUI_4_right, all empty until a script fills
		// them.
		for (int row = 1; row <= 4; row++)
		{
			Text(g, "GUI_" + row + "_left");
			Text(g, "GUI_" + row + "_right");
		}
		return g;
	}

	static GameObject Unlock()
	{
		GameObject g = Prefab("gui_Unlock", typeof(GUI_unlock_JS), typeof(GUI_unlock_placements));
		g.GetComponent<GUI_unlock_placements>().rus = Tex("buy_ru");
		Gui(g, "GUI_unlock_bg", Tex("panel", 64, 64));
		Gui(g, "GUI_unlock_icon", null);
		Gui(g, "GUI_unlock_buy", Tex("buy"), typeof(GUI_unlock_buyBtn));
		Gui(g, "GUI_unlock_X", Tex("x", 100, 100), typeof(unlock_close));
		Gui(g, "GUI_unlock_coin", Tex("coin", 64, 64));
		Text(g, "GUI_unlock_firstText");
		Text(g, "GUI_unlock_conditionText");
		Text(g, "GUI_unlock_secondText");
		return g;
	}
}
