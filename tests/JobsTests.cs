/*
 * Drives the game through its text commands and checks the screens it prints and the state of its
 * singletons, one job per test and then the branches each job rests on. xUnit builds a new
 * GameTest for every test, so each one starts the program afresh on a PlayerPrefs file of its own.
 * A Boot call inside a test restarts the program on that same file to show that something was
 * saved. Commands tap an object by name or a point in pixels, press, move and lift numbered
 * touches, press keys or let seconds pass. Pay plays the part of a store that accepts a purchase.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, through the example's scene and commands, then the branches they rest on.</summary>
public class JobsTests : GameTest
{
	[Fact]
	public void StartShowsLoadingThenTheTitle()
	{
		// Reading Program.Screen before any wait shows the first frame, which must still be the
		// loading screen with the menu music.
		Program.Start();
		string loading = Program.Screen();
		Assert.Contains("text loading: Loading...", loading);
		Assert.Contains("sound menuLoop", loading);
		Assert.NotNull(GameObject.Find("Cat(Clone)"));
		string title = Do("wait 0.2");
		// The title is expected to run over one of the three level scenes, and this test does not
		// fix which one.
		Assert.Contains(SceneManager.I.scene, new[] { "Kitchen", "Bedroom", "Garden" });
		Assert.True(openIAB_JS.I.updated);
		foreach (string button in new[] { "GUI_title_Play", "GUI_title_Options", "GUI_title_HighScores" }) Assert.Contains("texture " + button, title);
		Assert.DoesNotContain("GUI_title_Unlimited", title);
		// The title's camera line must be gone a second later, so the camera moves while the title
		// shows.
		string camera = title.Split('\n').First(l => l.StartsWith("camera"));
		Assert.DoesNotContain(camera, Last("wait 1"));
		Pay("unlimited_time_mode");
		// A payment made while the program runs outlasts the restart by Boot and adds the
		// Unlimited button with its texture.
		Assert.Contains("texture GUI_title_Unlimited unlimited", Boot());
		Rect options = GameObject.Find("GUI_title_Options").GetComponent<GUITexture>().pixelInset;
		Rect scores = GameObject.Find("GUI_title_HighScores").GetComponent<GUITexture>().pixelInset;
		// The two buttons' insets must not overlap along x: one starts at or after the other's
		// right edge.
		Assert.True(options.x >= scores.x + scores.width || scores.x >= options.x + options.width);
	}

	[Fact]
	public void RussianSystemLanguageUsesRussianTextsAndTextures()
	{
		// Dispose clears LANG again, so the Russian setting does not reach the next test.
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		Program.Start();
		Assert.Contains("text CoreObject: Загрузка...", Program.Screen());
		string title = Do("wait 0.2");
		Assert.Contains("texture GUI_title_Play play_ru", title);
		Assert.Contains("text GUI_options_controlTitle: Тип управления:", Do("tap GUI_title_Options"));
		GUI_manager.I.getLang();
		// The space after play makes the match exact, so play_ru cannot pass for the English
		// texture.
		Assert.Contains("texture GUI_title_Play play ", Do("wait 0.1", "tap GUI_lang_uk"));
		GUI_manager.I.getLang();
		Assert.Contains("texture GUI_title_Play play_ru", Do("wait 0.1", "tap GUI_lang_ru"));
	}

	[Fact]
	public void MusicButtonSilencesAndRestores()
	{
		string off = Do("tap GUI_Music_music");
		Assert.Contains("texture GUI_Music_noMusic music_off", off);
		Assert.Equal(0, SoundManager.I.soundVol);
		// While muted, the options button sound and the round's music are both expected with 0
		// after their names.
		Assert.Contains("sound btn 0", Do("tap GUI_title_Options", "key escape"));
		Assert.Contains("sound mainLoop 0", Round(0));
		Do("tap GUI_Music_noMusic");
		Assert.Equal(1, SoundManager.I.soundVol);
		// After unmuting, leaving the round through the pause menu and its confirmation brings
		// back menuLoop, listed with 0.5.
		Assert.Contains("sound menuLoop 0.5", Do("key escape", "tap GUI_pause_menu", "tap GUI_confirmation_OK"));
	}

	[Fact]
	public void EscapeTwiceQuitsAndOnceReturnsToTheTitle()
	{
		// One press shows the prompt, and 2.1 seconds later the title is back. A second press 1.5
		// seconds after the first still quits.
		Assert.Contains("text GUI_quit_FirstLine: Tap again to quit", Do("key escape"));
		Assert.Contains("texture GUI_title_Play", Do("wait 2.1"));
		Do("key escape", "wait 1.5", "key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionsSetVolumesSchemeAndClearProgress()
	{
		Do("tap GUI_title_Options");
		Do("tap 640 480");
		Assert.Equal(0.5f, SoundManager.I.musicVol, 2);
		Do("tap 500 240", "tap 376 240", "tap 904 240");
		// The expected value is the first tap's distance from x 376 over 528 pixels, (500 - 376) /
		// 528 ≈ 0.235, and the later taps at 376 and 904 must leave it there.
		Assert.Equal((500 - 376) / 528f, SoundManager.I.soundVol, 2);
		UserPreferences.I.updateScore(700);
		// Cancelling with X must keep the 700 points, and only OK clears them to 0.
		Assert.Contains("text GUI_confirmation_FirstLine: You crazy?", Do("tap GUI_options_ClearBtn"));
		Assert.Contains("texture GUI_options_bg", Do("tap GUI_confirmation_X"));
		Assert.Equal(700, UserPreferences.I.getTotal());
		Assert.Contains("texture GUI_options_bg", Do("tap GUI_options_ClearBtn", "tap GUI_confirmation_OK"));
		Assert.Equal(0, UserPreferences.I.getTotal());
		// Each tap swaps the shown control button between Classic and Cat. After three taps the
		// scheme is Cat, and the restart by Boot shows that it was saved.
		Assert.Contains("texture GUI_options_controlCat control_cat", Do("tap GUI_options_controlClassic"));
		Assert.Contains("texture GUI_options_controlClassic", Do("tap GUI_options_controlCat"));
		Do("tap GUI_options_controlClassic");
		Assert.Contains("texture GUI_title_Play", Do("tap GUI_options_BackBtn"));
		Assert.Contains("texture GUI_title_Play", Do("tap GUI_title_HighScores", "key escape"));
		Do("tap GUI_title_Play");
		Boot();
		Assert.Equal("Cat", SceneManager.I.controlScheme);
	}

	[Fact]
	public void LevelPickerShowsCardsSlidesAndStartsALevel()
	{
		// With 700 points the picker is expected to show a best score, an open card and a card
		// that needs 2000.
		UserPreferences.I.updateScore(700);
		string picker = Do("tap GUI_title_Play");
		Assert.Contains("text GUI_game_scoreBG: 700", picker);
		Assert.Contains("text DescText: Best: | 700", picker);
		Assert.Contains("text DescText: Tap to play", picker);
		Assert.Contains("text DescText: Score 2000 | to unlock", picker);
		Assert.Contains("texture Lock lock", picker);
		Assert.Contains("icon_Kitchen x=10 ", picker);
		// Dragging touch 1 from x 600 to 550 slides the cards, so the Kitchen icon no longer sits
		// at x 10.
		Assert.DoesNotContain("icon_Kitchen x=10 ", Last("down 1 600 400", "move 1 550 400", "wait 0.2", "up 1"));
		Assert.Contains("texture GUI_shop_back", Do("tap GUI_play_shop", "key escape", "tap GUI_play_shop"));
		Assert.Contains("texture GUI_title_Play", Do("key escape", "tap GUI_play_back"));
		Assert.Contains("texture GUI_title_Play", Do("tap GUI_title_Play", "key escape"));
		Do("tap GUI_title_Play");
		// Card(n) taps at x 141 + 272.5n, y 300, so Card(3) taps x 958.5. That level is locked at
		// 700 points and answers with the decline sound.
		Assert.Contains("sound decline", Do(Card(3)));
		// A press held for 0.3 s on the first card's spot starts no level, unlike the short tap
		// that Card makes.
		Do("tap GUI_unlock_X", "down 1 141 300", "wait 0.3", "up 1");
		Assert.Null(GameObject.Find("gui_StartAnim(Clone)"));
		// Card(1), at x 413.5, opens the Bedroom level and its start animation.
		Do(Card(1));
		Assert.Equal("Bedroom", SceneManager.I.scene);
		Assert.NotNull(GameObject.Find("gui_StartAnim(Clone)"));
	}

	[Fact]
	public void TimedRoundScoresEndsAndSavesItsResult()
	{
		Do("tap GUI_title_Play", Card(0));
		// Card(0) taps x 141, and the three countdown sounds plus go all fall within 3.6 s.
		string countdown = Do("wait 3.6");
		Assert.Equal(3, countdown.Split('\n').Count(l => l.StartsWith("sound countdown")));
		Assert.Contains("sound go", countdown);
		Assert.Contains("sprite go go", countdown);
		// Five seconds after the tap the timer reads 00:5x, counting down from one minute.
		string hud = Do("wait 1.4");
		Assert.Contains("text GUI_game_timerBG: 00:5", hud);
		Assert.Contains("text GUI_game_scoreBG: 0", hud);
		Assert.Contains("texture GUI_game_pauseBtn", hud);
		Assert.Contains("texture GUI_move_base", hud);
		// Holding touch 1 at 1061, 225 scores 200 and plays the paw animation. Lifting it and
		// waiting 0.5 s then brings the score to 1200, with the vase broken into glass chunks.
		Assert.Contains("text GUI_game_scoreBG: 200", Do("down 1 1061 225"));
		Assert.True(GameObject.Find("Paws01_anim").animation.isPlaying);
		string smashed = Do("up 1", "wait 0.5");
		Assert.Contains("text GUI_game_scoreBG: 1200", smashed);
		Assert.Contains("sound Vase_crush", smashed);
		Assert.Contains(Engine.Scene, g => g.name == "GlassChunk1(Clone)" || g.name == "GlassChunk2(Clone)");
		Assert.Null(GameObject.Find("Vase"));
		// The expected right paw inset starts at x 1260 with width -126, so it spans x 1134 to
		// 1260.
		Assert.Contains("texture GUI_pawR paw x=1260 y=206.4 w=-126 h=126", Last("tap GUI_pawR", "wait 0.3"));
		string end = Do("wait 60");
		Assert.Contains("sprite Cat cat_pleased", end);
		Assert.Contains("sprite Farmer farmer_angry", end);
		Assert.Contains("text FarmerText: Who did this? | Bad cat!", end);
		Assert.Contains("sprite tex tap_anywhere", end);
		// The results wait for a tap, so two more seconds alone do not bring up GUI_result_bg.
		Assert.DoesNotContain("GUI_result_bg", Do("wait 2"));
		string result = Do("tap 640 360", "wait 2");
		// Each GUI_ text is cut after its ': ' and joined with ' | ', so a left label and its
		// right value read as one row, such as Smashed: | 2/3.
		foreach (string row in new[] { "Smashed: | 2/3", "Crashed: | 2", "Total: | 1200", "Best result: | 1200" })
			Assert.Contains(row, string.Join(" | ", result.Split('\n').Where(l => l.StartsWith("text GUI_")).Select(l => l.Substring(l.IndexOf(": ") + 2))));
		// Boot restarts on the same prefs file, so the 1200 total and the 2 money must have been
		// saved.
		Boot();
		Assert.Equal(1200, UserPreferences.I.getTotal());
		Assert.Equal(2, UserPreferences.I.getMoney());
	}

	[Fact]
	public void AnObjectThatCannotBreakIsNotCountedAsSmashed()
	{
		Round(0);
		// With the vase unable to break, only 1 of 3 objects is expected to count as smashed.
		GameObject.Find("Vase").GetComponent<DamageItem>().destroyable = false;
		Do("tap GUI_pawL", "wait 0.5", "tap GUI_pawL", "wait 60", "tap 640 360");
		Assert.Contains("1/3", Do("wait 2"));
	}

	[Fact]
	public void UnlimitedRoundCountsTimeUpToTheTarget()
	{
		Pay("unlimited_time_mode");
		Do("tap GUI_title_Options", "key escape", "tap GUI_title_Unlimited");
		string hud = Do(Card(0), "wait 5");
		// The unlimited HUD shows the score against a target of 600 and no timer. One paw tap ends
		// the round within a second, and 00:01 becomes the best time.
		Assert.Contains("text GUI_game_scoreBG: 0/600", hud);
		Assert.DoesNotContain("GUI_game_timerBG", hud);
		string end = Do("tap GUI_pawL", "wait 1");
		Assert.Contains("sprite Farmer", end);
		string result = Do("tap 640 360", "wait 2");
		Assert.Contains("text GUI_3_left: Time:", result);
		Assert.Contains("text GUI_3_right: 00:01", result);
		Assert.Contains("text GUI_4_left: Best time:", result);
		Assert.Contains("text GUI_4_right: 00:01", result);
		string picker = Do("tap GUI_result_continue");
		Assert.Contains("text DescText: Best time: | 00:01", picker);
		// Three Lock textures are still expected on the unlimited picker after the round.
		Assert.Equal(3, picker.Split('\n').Count(l => l.StartsWith("texture Lock")));
	}

	[Fact]
	public void PauseStopsTheRoundUntilResumedOrLeft()
	{
		Round(0);
		string paused = Do("tap GUI_game_pauseBtn");
		Assert.Contains("texture GUI_pause_resume", paused);
		Assert.Contains("texture GUI_pause_menu", paused);
		Assert.DoesNotContain("GUI_move_base", paused);
		// The timer line captured on pausing must still be on screen after 3 s, and must change
		// after resuming for 1.5 s.
		string timer = paused.Split('\n').First(l => l.StartsWith("text GUI_game_timerBG"));
		Assert.Contains(timer, Do("wait 3"));
		Assert.True(UserControl.I.paused);
		Assert.DoesNotContain(timer, Last("tap GUI_pause_resume", "wait 1.5"));
		// Escape toggles the pause: one press shows the pause buttons, and the next brings the
		// joystick back.
		Assert.Contains("texture GUI_pause_resume", Do("key escape"));
		Assert.Contains("texture GUI_move_base", Do("key escape"));
		Assert.False(UserControl.I.paused);
		// Leaving through the pause menu asks for confirmation. X returns to the pause screen and
		// OK goes to the picker.
		Assert.Contains("text GUI_confirmation_FirstLine: You sure?", Do("key escape", "tap GUI_pause_menu"));
		Assert.Contains("texture GUI_pause_resume", Do("tap GUI_confirmation_X"));
		Assert.Contains("texture levelPlace(Clone) icon_Kitchen", Do("tap GUI_pause_menu", "tap GUI_confirmation_OK"));
	}

	[Fact]
	public void ResultReplaysOrContinuesToThePicker()
	{
		Round(1);
		// Round already waits out the 5 s start, so 60 s more ends the round. From a bare Card
		// tap, 65 s does the same.
		Do("wait 60", "tap 640 360", "wait 2");
		Assert.Contains("texture levelPlace(Clone)", Do("tap GUI_result_continue"));
		Do(Card(1), "wait 65", "tap 640 360", "wait 2");
		// Escape on the results goes to the picker as Continue does, while Replay restarts the
		// same level.
		Assert.Contains("texture levelPlace(Clone)", Do("key escape"));
		Do(Card(1), "wait 65", "tap 640 360", "wait 2", "tap GUI_result_replay");
		Assert.Equal("Bedroom", SceneManager.I.scene);
		Assert.Contains("text GUI_game_scoreBG: 0", Do("wait 5"));
	}

	[Fact]
	public void ShopListsItemsAndTheStoreAnswersUnpaid()
	{
		Pay("double_jump");
		string shop = Last("tap GUI_title_Play", "tap GUI_play_shop");
		// With double_jump paid for, the shop lists three items and one of them carries the bought
		// texture.
		Assert.Equal(3, shop.Split('\n').Count(l => l.StartsWith("texture shopItem(Clone)")));
		Assert.DoesNotContain("unlock", shop);
		Assert.Contains("text DescText: A minute more | in every round", shop);
		Assert.Contains("text CostText: $0.99", shop);
		Assert.Contains("texture bought bought", shop);
		// A tap at 315, 390 gets the decline sound, while one at 640, 390 reaches the store, which
		// answers that 1_minute_plus is not bought.
		Assert.Contains("sound decline", Do("tap 315 390"));
		Assert.Contains("said 1_minute_plus is bought False", Do("tap 640 390", "wait 0.2"));
		// Two items still cost $0.99 afterwards and no prefs key is written, so the unpaid item
		// stays for sale.
		Assert.Equal(2, Program.Screen().Split('\n').Count(l => l.StartsWith("text CostText: $0.99")));
		Assert.False(PlayerPrefs.HasKey("1_minute_plus"));
		Assert.Contains("texture GUI_play_shop", Do("tap GUI_shop_back"));
		Assert.Contains("texture GUI_play_shop", Do("tap GUI_play_shop", "key escape"));
	}

	[Fact]
	public void UnlockPopupTellsWhatIsMissingAndTheStoreKeepsTheLevelLocked()
	{
		UserPreferences.I.updateScore(1200);
		string popup = Do("tap GUI_title_Play", Card(3));
		Assert.Contains("texture GUI_unlock_icon icon_Attic", popup);
		Assert.Contains("text GUI_unlock_firstText: You are missing", popup);
		// The popup states the gap: 2000 needed minus 1200 held gives 800.
		Assert.Contains("text GUI_unlock_conditionText: 800", popup);
		Assert.Contains("text GUI_unlock_secondText: to unlock this level.", popup);
		// Buy goes to the store, which does not pay, so the card stays locked and unlock4 is not
		// owned.
		string back = Do("tap GUI_unlock_buy", "wait 0.2");
		Assert.Contains("text DescText: Score 2000 | to unlock", back);
		Assert.False(UserPreferences.I.hasItem("unlock4"));
		Assert.Contains("texture levelPlace(Clone)", Do(Card(3), "tap GUI_unlock_X"));
		Pay("unlimited_time_mode");
		Do("tap GUI_play_back", "tap GUI_title_Options", "key escape", "tap GUI_title_Unlimited");
		popup = Do(Card(1));
		// In unlimited mode the second card stays locked until the first is done, and no score gap
		// is shown.
		Assert.Contains("text GUI_unlock_firstText: Complete previous | level to unlock.", popup);
		Assert.DoesNotContain("GUI_unlock_conditionText", popup);
	}

	[Fact]
	public void ProgressIsKeptApartForEachModeAcrossStarts()
	{
		Pay("unlimited_time_mode");
		Round(0);
		Do("tap GUI_pawL", "wait 60", "tap 640 360", "wait 2");
		Boot();
		// The timed best of 1200 survives the restart.
		Assert.Contains("text DescText: Best: | 1200", Do("tap GUI_title_Play"));
		string unlimited = Do("tap GUI_play_back", "tap GUI_title_Unlimited");
		// The timed best does not show in unlimited mode, and the later unlimited best time leaves
		// the timed best as it was.
		Assert.DoesNotContain("Best", unlimited);
		Do(Card(0), "wait 5", "tap GUI_pawL", "wait 1", "tap 640 360", "wait 2");
		Boot();
		Assert.Contains("text DescText: Best time: | 00:01", Do("tap GUI_title_Unlimited"));
		Assert.Contains("text DescText: Best: | 1200", Do("key escape", "tap GUI_title_Play"));
	}

	[Fact]
	public void AirZoneLowersGravityWhileTheCatIsInside()
	{
		Round(0);
		// The cat walks one unit a second toward the zone, which spans z 2 to 4.
		Do("down 1 146 272", "wait 1.5");
		// At 1.5 s the cat is still short of z 2, so gravity is 4.5. After 2.5 s it is inside the
		// zone and gravity is 0.9.
		Assert.Equal(4.5f, UserControl.I.grav, 3);
		Do("wait 1");
		Assert.Equal(0.9f, UserControl.I.grav, 3);
		// Pushing the stick the other way for 2 s brings the cat back out, and gravity returns to
		// 4.5.
		Do("up 1", "down 1 146 20", "wait 2");
		Assert.Equal(4.5f, UserControl.I.grav, 3);
	}

	[Fact]
	public void ClassicStrafesAndLooksWhileCatTurnsWithTheJoystick()
	{
		Round(0);
		Transform cat = UserControl.I.transform;
		// Pushing the stick from 146, 146 to 272, 272 moves the cat along +x and +z without
		// turning it. A drag of touch 2 on the right then turns it.
		Do("down 1 146 146", "move 1 272 272", "wait 0.5", "up 1");
		Assert.True(cat.position.x > 0.3f && cat.position.z > 0.3f);
		Assert.Equal(0, cat.rotation.eulerAngles.y, 1);
		Do("down 2 800 300", "move 2 850 300", "up 2");
		Assert.NotEqual(0, cat.rotation.eulerAngles.y, 1);
		Do("key escape", "tap GUI_pause_menu", "tap GUI_confirmation_OK", "key escape");
		// Tapping the Classic button switches to the Cat scheme, where the same push turns the cat
		// and leaves x at 0.
		Do("tap GUI_title_Options", "tap GUI_options_controlClassic", "key escape");
		Round(0);
		Do("down 1 146 146", "move 1 272 272", "wait 0.5", "up 1");
		Assert.Equal(0, cat.position.x, 2);
		Assert.NotEqual(0, cat.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void JumpTwiceInTheAirOnlyWithDoubleJump()
	{
		Round(0);
		// Without double_jump, a second tap 0.6 s after the first gives no second jump sound.
		Assert.Single(Do("tap GUI_jump", "wait 0.6", "tap GUI_jump").Split('\n'), l => l.StartsWith("sound jump"));
		Do("wait 2", "key escape", "tap GUI_pause_menu", "tap GUI_confirmation_OK", "key escape");
		Pay("double_jump");
		Round(0);
		// Once double_jump is paid for, the same two taps give two jump sounds.
		Assert.Equal(2, Do("tap GUI_jump", "wait 0.6", "tap GUI_jump").Split('\n').Count(l => l.StartsWith("sound jump")));
	}

	[Fact]
	public void OneMinutePlusStartsTheTimerAtTwoMinutes()
	{
		Pay("1_minute_plus");
		// The bought minute adds to the base one, so the timer reads 01:5x once the countdown is
		// over.
		Assert.Contains("text GUI_game_timerBG: 01:5", Round(0));
	}
}
