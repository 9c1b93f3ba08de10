/*
 * Runs one round: it starts the music, spawns the egg and swipe board, and fades in. It then waits
 * for GameParams.miss_count to become nonzero, kills the egg, fades out, adds the score to the
 * saved total and loads the next scene. Each act_ state runs once per frame through action() and
 * hands over with update_action.
 */
using UnityEngine;

[System.Serializable]
public class GameDirector : BaconActor
{
	#region static
	/// <summary>
	/// The index is static, so it survives scene reloads; each round starts the track at the next
	/// offset in start_times and wraps after the third.
	/// </summary>
	[System.NonSerialized]
	protected static int start_times_index;
	[System.NonSerialized]
	protected static double[] start_times = {
		0.0,
		24.16,
		133.85,
	};
	#endregion

	protected float FADEIN_TIME = 0.2f;
	protected float FADEOUT_TIME = 0.1f;
	protected Egg egg;

	public void Awake ()
	{
		// Resets score and miss count before any seed or virus can change them.
		GameParams.Initialize ();
		Result.isGotHighScore = false;
		TitleBgm.Stop ();

		audio.time = (float)start_times[start_times_index];
		start_times_index++;
		start_times_index%=start_times.Length;
		audio.Play ();
	}

	public void Start ()
	{
		egg = Egg.Create ();
		create_swipebd ();
		create_fader ();
		update_action (act_start);
	}

	public void Update ()
	{
		action ();
	}

	public void act_start ()
	{
		// Falls from 1 to 0 over 0.2 s, after which the fader is hidden.
		fader_alpha = (FADEIN_TIME - action_timer) / FADEIN_TIME;
		if (action_timer > FADEIN_TIME) {
			show_fader (false);
			update_action (act_game);
		}
	}

	public void act_game ()
	{
		// Touch is enabled on the first frame of this state, so the egg cannot move during the
		// fade-in.
		if (is_first ()) egg.touchEnable = true;
		if (GameParams.miss_count > 0) {
			egg.touchEnable = false;
			egg.Dead ();
			update_action (act_before_end);
		}
	}

	public void act_before_end ()
	{
		// Leaves one second for the egg's particle effect before the fade-out begins.
		if (action_timer > 1f) {
			update_action (act_end);
		}
	}

	public void act_end ()
	{
		show_fader (true);
		// Goes from 0 to 1 over 0.1 s.
		fader_alpha = 1f - (FADEOUT_TIME - action_timer) / FADEOUT_TIME;
		if (action_timer > FADEOUT_TIME) {
			SaveData.totalScore += GameParams.score;

			// is_debug stays true unless BeforeGame has cleared it, and then a finished round
			// restarts Game directly.
			if (GameParams.is_debug) {
				Application.LoadLevel ("Game");
			} else {
				Application.LoadLevel ("Result");
			}
		}
	}

	public void create_swipebd ()
	{
		var swipeboard = BaconTexture.Create ("game/swipebd");
		swipeboard.width *= 2;
		swipeboard.height *= 2;
		swipeboard.SetPosition ((int)Bacon.center.x, (int)App.swipe_board_cy, -10);

		var unlock_score_text = BaconText.Create ("unlock score");
		unlock_score_text.fontSize = 50;
		unlock_score_text.text = "" + GameParams.unlock_score + "以上でクリア";
		unlock_score_text.anchor = TextAnchor.UpperCenter;
		// Places the unlock-score text 16 units in from the board edge at swipe_board_cy − height
		// / 2.
		unlock_score_text.SetPosition ((int)Bacon.center.x, (int)(App.swipe_board_cy - swipeboard.height / 2 + 16), -11);
	}
}
