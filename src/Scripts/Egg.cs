/*
 * Implements the player's egg: it starts at the play-area center, follows a touch drag and eases
 * toward that target each frame while spinning. Seed and Virus read col_position and isAlive for
 * their collision tests. GameDirector enables touch at the start of play and calls Dead once a
 * virus has hit.
 */
using UnityEngine;

[System.Serializable]
public class Egg : BaconActor
{
	protected int RENDER_SCALE = 2;
	protected float MOVE_SPEED_SCALE = 2.5f;
	protected int BORDER_WIDTH = 32;
	protected int BROKEN_EGGS_SIZE = 16;
	protected BaconTexture bacon;
	protected Vector2 pre_pos, target_position;
	protected bool is_first_touch = true;
	protected bool is_touch_enable;
	protected bool is_dead;
	[System.NonSerialized]
	protected static Object particle_resource;

	/// <summary>
	/// Adds the Egg component to a new texture object and places it at the play-area center before
	/// Unity calls Start.
	/// </summary>
	public static Egg Create ()
	{
		var texture = BaconTexture.Create ("game/ranshi");
		var actor = (Egg)texture.gameObject.AddComponent (typeof(Egg));
		actor.init (texture);
		return actor;
	}

	#region properties

	public bool touchEnable {
		set {
			is_touch_enable = value;
		}
	}

	public bool isAlive {
		get {
			return !is_dead;
		}
	}

	public Vector2 col_position {
		get {
			return new Vector2 (bacon.x, bacon.y);
		}
	}

	#endregion

	public void Awake ()
	{
		if (!particle_resource) particle_resource = Resources.Load ("Particle System");
	}

	public void Start ()
	{
		bacon.width *= RENDER_SCALE;
		bacon.height *= RENDER_SCALE;

		update_action (act_playing);
	}

	public void Update ()
	{
		// Movement and input only begin once actionCounter reaches 2.
		if (actionCounter >= 2) {
			touch_controller ();
			if (isAlive) {
				// At 60 fps t = 0.5, so the egg covers half the remaining gap each frame; capping
				// t at 1 keeps a long frame from overshooting the target.
				var t = Mathf.Min (1f, 30f * dt);
				bacon.x += (target_position.x - bacon.x) * t;
				bacon.y += (target_position.y - bacon.y) * t;
				update_anim ();
			}
		}

		action ();
	}

	public void create_effect ()
	{
		var particleObj = Instantiate (particle_resource, this.gameObject.transform.position, Quaternion.Euler (0, 0, 0)) as GameObject;
		particleObj.gameObject.layer = LayerMask.NameToLayer ("BaconIgnore");
	}

	/// <summary>
	/// Hides the sprite but keeps the object, so isAlive turns false and seeds and viruses stop
	/// testing against the egg.
	/// </summary>
	public void Dead ()
	{
		create_effect ();
		bacon.renderer.enabled = false;
		is_dead = true;
	}

	public void act_playing ()
	{
	}

	public void update_anim ()
	{
		// Spins 90 degrees per second of action time.
		bacon.transform.localRotation = Quaternion.Euler (0, 0, action_timer * 90);
	}

	public void init (BaconTexture bacon)
	{
		target_position = new Vector2 (App.gameScreenCX, App.gameScreenCY);
		this.bacon = bacon;
		this.bacon.x = target_position.x;
		this.bacon.y = target_position.y;
	}

	public void touch_controller ()
	{
		BaconTouch.InputDevice ();
		if (is_touch_enable) {
			var touch = BaconTouch.touches [0];
			_touch_controller (touch);
		}
	}

	public void _touch_controller (BaconTouch touch)
	{
		// Releasing resets is_first_touch, so the next press only records its position and the egg
		// does not jump by the distance since the last drag.
		if (touch.isEnded) {
			is_first_touch = true;
			return;
		} else if (touch.isBegan || touch.isMoved) {
			if (!is_first_touch) {
				// A 10-unit move to the right shifts the target 25 units right; the y component is
				// negated before it is applied.
				var dp = (touch.position - (Vector3)pre_pos) * MOVE_SPEED_SCALE;
				dp.y *= -1;
				target_position += (Vector2)dp;
				target_position.x = clamp (target_position.x, BORDER_WIDTH, Bacon.screen.width - BORDER_WIDTH);
				// Keeps the target 32 units inside the screen sides, and between y 32 and 32 below
				// the swipe board's top edge.
				target_position.y = clamp (target_position.y, BORDER_WIDTH, App.swipe_board_top - BORDER_WIDTH);
			}
			pre_pos = touch.position;
			is_first_touch = false;
		}
	}
}
