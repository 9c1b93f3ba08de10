/*
 * Shows the how-to screen for two seconds, fades out over FADEOUT_TIME, then loads the Game scene.
 * Update calls the current act_ method once per frame, and update_action switches to the next one.
 */
using UnityEngine;

[System.Serializable]
public class BeforeGame : BaconActor
{
	protected float FADEIN_TIME = 0.2f;
	protected float FADEOUT_TIME = 0.2f;

	public void Awake ()
	{
		// Clearing the flag makes GameDirector send a finished round to the Result scene instead
		// of restarting Game.
		GameParams.is_debug = false;
	}

	public void Start ()
	{
		var background = BaconTexture.Create ("menu/howto_1");
		background.SetPosition ((int)Bacon.center.x, (int)(Bacon.center.y - 200), 0);
		scale_bacon (background, 2f);

		create_swipebd_tex ("game/swipebd", -10);
		create_swipebd_tex ("menu/howto_2", -11);
		update_action (act_main);
	}

	public void Update ()
	{
		action ();
	}

	public void act_main ()
	{		
		if (action_timer > 2) update_action (act_fadeout);
	}

	public void act_fadeout ()
	{
		if (isFirst) create_fader ();
		// Rises linearly as action_timer / 0.2, so it is 0 at the switch and 1 after 0.2 s.
		fader_alpha = 1f - (FADEOUT_TIME - action_timer) / FADEOUT_TIME;
		if (action_timer > FADEOUT_TIME) {
			Application.LoadLevel ("Game");
		}
	}

	/// <summary>
	/// Doubles the texture size and centers it on the swipe board's center line; z orders the
	/// layers.
	/// </summary>
	public void create_swipebd_tex (string name, float z)
	{
		var swipeboard = BaconTexture.Create (name);
		swipeboard.width *= 2;
		swipeboard.height *= 2;
		swipeboard.SetPosition ((int)Bacon.center.x, (int)App.swipe_board_cy, z);
	}
}
