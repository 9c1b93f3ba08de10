/*
 * Runs one current action per frame, counting frames and seconds since update_action set it, and
 * can own a full-screen black fader placed at z = -100.
 */
using UnityEngine;

public class BaconActor : BaconMonoBehaviour
{
	public float action_timer;
	public int actionCounter;
	protected System.Action current_action;
	protected BaconTexture fader;

	#region properties

	public float actionTimer {
		get { return action_timer; }
	}

	public bool isFirst {
		get { return actionCounter == 0; }
	}

	public float fader_alpha {
		set { fader.color = new Color (0, 0, 0, value); }
	}

	#endregion

	public bool is_first ()
	{
		return isFirst;
	}

	public void update_action (System.Action next_action)
	{
		current_action = next_action;
		action_timer = 0;
		actionCounter = 0;
	}

	public void action ()
	{
		var running = current_action;
		if (running == null) return;
		running ();
		// If the action switched to another one, the reset counters stay at zero; only an
		// unchanged action advances by dt and one count.
		if ((object)running == current_action) {
			action_timer += dt;
			actionCounter++;
		}
	}

	public void create_fader ()
	{
		fader = BaconTexture.Create (null);
		fader.color = new Color (0, 0, 0, 1);
		fader.SetPosition ((int)Bacon.center.x, (int)Bacon.center.y, -100);
		fader.SetSize ((int)Bacon.screen.width, (int)Bacon.screen.height);
	}

	public void show_fader (bool is_show)
	{
		fader.renderer.enabled = is_show;
	}
}
