/*
 * Drives the game's scenes through a Player that loads a scene and replays scripted tap, drag and
 * wait commands, then checks scene changes, saved data, HUD text and audio. The tests share static
 * state (PlayerPrefs, GameParams, Screen size, the title music), so the constructor resets it
 * before each test and the assembly attribute turns off parallel runs. The helpers build on run:
 * start_game clears the spawners and viruses so only actors a test creates can reach the egg, and
 * put_on_egg moves one actor onto the egg.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test; debug stays
	/// on unless a test turns it off.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		TitleBgm.Stop ();
		Screen.width = 640;
		Screen.height = 1136;
		GameParams.is_debug = true;
		GameParams.stage = 0;
		GameParams.score = 0;
	}

	/// <summary>
	/// Each command runs to completion before the next one, so asserts placed after run see the
	/// finished result.
	/// </summary>
	static void run (string scene, params string[] commands)
	{
		Player.start (scene);
		foreach (var command in commands) Player.command (command);
	}

	static void start_game ()
	{
		run ("Game");
		// Removes the SeedController object and any Virus already spawned; the one-second wait
		// lets the removals take effect before the test adds its own actors.
		Object.Destroy (GameObject.Find ("SeedController"));
		foreach (Virus virus in Object.FindObjectsOfType (typeof(Virus))) Object.Destroy (virus.gameObject);
		Player.command ("wait 1");
	}

	static BaconTexture egg ()
	{
		return (BaconTexture)GameObject.Find ("game/ranshi").GetComponent (typeof(BaconTexture));
	}

	static void put_on_egg (FlyingActor actor)
	{
		// Places the actor at the egg's coordinates, then waits 0.05 seconds so the contact is
		// handled before the caller asserts.
		var bacon = (BaconTexture)actor.GetComponent (typeof(BaconTexture));
		bacon.SetPosition (egg ().x, egg ().y);
		Player.command ("wait 0.05");
	}

	static bool shows (string text)
	{
		// True when any BaconText in the scene shows exactly this text.
		return Object.FindObjectsOfType (typeof(BaconText)).Cast<BaconText> ().Any (bacon => bacon.text == text);
	}

	[Fact]
	public void title_start_opens_select_mode_and_the_title_music_plays_until_the_game ()
	{
		run ("Title", "tap 320 688");
		Assert.Equal ("SelectMode", Application.loadedLevelName);
		Assert.True (GameObject.Find ("TitleBgm").audio.isPlaying);
		run ("Title");
		Assert.Single (Object.FindObjectsOfType (typeof(TitleBgm)));
		run ("Game");
		Assert.Null (GameObject.Find ("TitleBgm"));
	}

	[Fact]
	public void a_locked_mode_ignores_its_tap_and_an_unlocked_one_opens_before_game ()
	{
		run ("SelectMode", "tap 320 648");
		Assert.Equal ("SelectMode", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("menu/ManyLock"));
		SaveData.UnlockStage (2);
		run ("SelectMode", "tap 320 648");
		Assert.Equal ("BeforeGame", Application.loadedLevelName);
		Assert.Equal (2, GameParams.stage);
	}

	[Fact]
	public void before_game_opens_the_game_by_itself_with_debug_off ()
	{
		run ("BeforeGame", "wait 2.1");
		Assert.Equal ("BeforeGame", Application.loadedLevelName);
		Player.command ("wait 0.2");
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.False (GameParams.is_debug);
	}

	[Fact]
	public void each_game_starts_the_music_at_the_next_offset_and_a_drag_moves_the_egg_within_the_play_area ()
	{
		// Starts four games in a row: the first three start at three different music offsets, and
		// the fourth repeats the first.
		var offsets = new[] { 1, 2, 3, 4 }.Select (i => {
			start_game ();
			return GameObject.Find ("EmptyGameObject").audio.time;
		}).ToArray ();
		Assert.Equal (new[] { 0, 24.16f, 133.85f }, offsets.Take (3).OrderBy (t => t));
		Assert.Equal (offsets [0], offsets [3]);
		Player.command ("drag 320 900 420 800");
		Assert.Equal (570, egg ().x, 1);
		Assert.Equal (368 - 250, egg ().y, 1);
		// A 400-pixel drag to the left would go past the edge, so the egg stops at x = 32.
		Player.command ("drag 400 900 0 900");
		Assert.Equal (32, egg ().x, 1);
	}

	[Fact]
	public void caught_seeds_score_combo_and_raise_the_best_on_the_hud ()
	{
		// Worked case with best 3: the first seed scores 1, which stays below the best. The second
		// seed, caught within the combo, brings the score to 5, shows "2Combo!!!", raises the best
		// to 5 and sets the flag. After 0.6 s the combo has lapsed, so a third seed adds only 1
		// and the combo text is blank.
		SaveData.highScore = 3;
		start_game ();
		put_on_egg (Seed.Create ());
		Assert.Equal (1, GameParams.score);
		Assert.False (Result.isGotHighScore);
		put_on_egg (Seed.Create ());
		Assert.Equal (5, GameParams.score);
		Assert.True (shows ("2Combo!!!"));
		Assert.Equal (5, SaveData.highScore);
		Assert.True (Result.isGotHighScore);
		Assert.True (shows ("5") && shows ("HISCORE 5"));
		Player.command ("wait 0.6");
		put_on_egg (Seed.Create ());
		Assert.Equal (6, GameParams.score);
		Assert.True (shows (string.Empty));
	}

	[Fact]
	public void a_virus_on_the_egg_ends_the_game_and_adds_the_score_to_the_total ()
	{
		// With debug off, a virus mutes the music and hides the egg; 1.2 s later Result opens and
		// the total becomes 10 + 7 = 17. With debug on, Game reloads instead, and the old egg
		// compares false because Unity treats a destroyed object as false.
		SaveData.totalScore = 10;
		GameParams.is_debug = false;
		start_game ();
		GameParams.score = 7;
		put_on_egg (Virus.Create ());
		Assert.Equal (0, GameObject.Find ("EmptyGameObject").audio.volume);
		Assert.False (egg ().renderer.enabled);
		Player.command ("wait 1.2");
		Assert.Equal ("Result", Application.loadedLevelName);
		Assert.Equal (17, SaveData.totalScore);
		GameParams.is_debug = true;
		start_game ();
		put_on_egg (Virus.Create ());
		var dead_egg = egg ();
		Player.command ("wait 1.2");
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.False (dead_egg);
	}

	[Fact]
	public void the_speed_and_waits_follow_the_stage_and_the_score_level ()
	{
		// Score 69 stays at level 0 and score 70 reaches level 1. At stage 3 with score 150 the
		// level is 2. With debug on, debug_stage replaces GameParams.stage when speed is worked
		// out.
		var game_params = (GameParams)new GameObject ("GameParams").AddComponent (typeof(GameParams));
		GameParams.is_debug = false;
		GameParams.score = 69;
		Assert.Equal (0, game_params.level);
		Assert.Equal (100, game_params.paramSpeed, 3);
		Assert.Equal (0.34f, game_params.paramSeedWait, 3);
		GameParams.score = 70;
		Assert.Equal (1, game_params.level);
		GameParams.stage = 3;
		GameParams.score = 150;
		Assert.Equal (2, game_params.level);
		Assert.Equal (1000 / 3f, game_params.paramSpeed, 3);
		Assert.Equal (0.034f, game_params.paramVirusWait, 3);
		GameParams.is_debug = true;
		game_params.debug_stage = 1;
		Assert.Equal (200, game_params.paramSpeed, 3);
	}

	[Fact]
	public void result_unlocks_the_next_mode_at_the_unlock_score_and_not_below ()
	{
		// For stage 1, a score of 59 leaves stage 2 locked and 60 unlocks it, so the unlock score
		// here is 60.
		GameParams.is_debug = false;
		GameParams.stage = 1;
		run ("Game");
		GameParams.score = 59;
		run ("Result");
		Assert.False (SaveData.IsUnlocked (2));
		Assert.True (shows ("ハードモード") && shows ("59"));
		GameParams.score = 60;
		run ("Result");
		Assert.True (SaveData.IsUnlocked (2));
		Assert.NotNull (GameObject.Find ("menu/UnlockSuper"));
		GameParams.stage = 3;
		run ("Game");
		GameParams.score = 500;
		run ("Result");
		Assert.True (shows ("ウルトラハードモード"));
	}

	[Fact]
	public void a_new_best_flashes_then_the_new_record_slides_away ()
	{
		// Sets the flag directly so the test needs no gameplay; the flash is present at 1.3 s, and
		// NewRecord is gone 2 s later.
		Result.isGotHighScore = true;
		run ("Result", "wait 1.3");
		Assert.NotNull (GameObject.Find ("Flash01(Clone)"));
		Assert.NotNull (GameObject.Find ("menu/NewRecord"));
		Player.command ("wait 2");
		Assert.Null (GameObject.Find ("menu/NewRecord"));
	}

	[Fact]
	public void result_buttons_open_select_mode_and_the_game ()
	{
		run ("Result", "tap 42 52");
		Assert.Equal ("SelectMode", Application.loadedLevelName);
		run ("Result", "tap 320 868");
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void save_data_keeps_a_best_for_each_stage_and_the_unlocks ()
	{
		// Stage 0 starts unlocked. The best score is kept per stage, so setting 9 while on stage 1
		// leaves stage 0's best at 0.
		Assert.True (SaveData.IsUnlocked (0));
		Assert.False (SaveData.IsUnlocked (1));
		SaveData.UnlockStage (1);
		GameParams.stage = 1;
		SaveData.highScore = 9;
		GameParams.stage = 0;
		Assert.Equal (0, SaveData.highScore);
		Assert.True (SaveData.IsUnlocked (1));
	}

	[Fact]
	public void the_debug_menu_reloads_and_resets_the_data ()
	{
		SaveData.totalScore = 40;
		SaveData.highScore = 12;
		SaveData.UnlockStage (3);
		run ("Game");
		var first_egg = egg ();
		// The left debug button reloads the scene and keeps saved data; the button at x = 290
		// clears the total, the best and the unlocks.
		Player.command ("tap 100 60");
		Assert.False (first_egg);
		Assert.Equal (40, SaveData.totalScore);
		Player.command ("tap 290 60");
		Assert.Equal (0, SaveData.totalScore);
		Assert.Equal (0, SaveData.highScore);
		Assert.False (SaveData.IsUnlocked (3));
	}

	[Fact]
	public void the_sound_effector_plays_each_named_clip ()
	{
		run ("Game");
		// Play writes "play <name>" to the console; the output is captured and restored before the
		// assert so later output still reaches stdout.
		var played = new StringWriter ();
		var stdout = System.Console.Out;
		System.Console.SetOut (played);
		foreach (var name in new[] { "bui", "gasp", "oh", "soudai", "truth" }) SoundEffector.Play (name);
		System.Console.SetOut (stdout);
		Assert.Equal ("play bui\nplay gasp\nplay oh\nplay soudai\nplay truth\n", played.ToString ());
	}

	[Fact]
	public void app_fits_a_768_by_1024_screen_and_taps_still_land ()
	{
		Screen.width = 768;
		Screen.height = 1024;
		SaveData.UnlockStage (1);
		run ("SelectMode");
		// The wider 768:1024 screen changes the camera size from the base 568 to 568 × (640/1136)
		// / 0.75 ≈ 426.7.
		Assert.Equal (568 * (640 / 1136f) / (768 / 1024f), Camera.main.orthographicSize, 2);
		Assert.Equal (141, App.margin_top);
		Assert.Equal (-427, BaconPlain.root ().y);
		Player.command ("tap 384 585.6");
		Assert.Equal (1, GameParams.stage);
	}
}
