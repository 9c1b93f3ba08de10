/*
 * Serves as the base for objects that enter from a random screen edge and fly straight across at
 * the GameParams speed, destroying themselves once past the opposite edge. Seed and Virus add
 * their own drawing and hit tests on top.
 */
using UnityEngine;

[System.Serializable]
public class FlyingActor : BaconActor
{
	protected int RENDER_SCALE = 2;
	protected int layerBattleCard;
	protected BaconTexture bacon;
	protected int dir;
	protected int screen_w = 640;
	protected int screen_h = 1136;
	protected float speed = 200;

	#region properties
	/// <summary>
	/// Searches by name on every read and returns null when no such object exists, which the hit
	/// tests check.
	/// </summary>
	public Egg egg{
		get{
			var egg_obj = GameObject.Find("game/ranshi");
			if(!egg_obj) return null;
			return egg_obj.GetComponent(typeof(Egg)) as Egg;
		}
	}
	#endregion

	public void init (BaconTexture bacon)
	{
		var game_params = (GameParams)GameObject.Find("GameParams").GetComponent(typeof(GameParams));
		// Read at each spawn, so the speed follows the current score level; stage 1 at level 0
		// gives 1000 / 10 = 100 units per second.
		speed = game_params.paramSpeed;

		this.bacon = bacon;
		// dir selects the start edge, the sprite rotation and the act_ method: 0 starts at y =
		// screen_h with y falling, 1 at x = screen_w with x falling, 2 at y 0 with y rising, and 3
		// at x 0 with x rising.
		dir = rand (4);
		bacon.transform.localRotation = Quaternion.Euler (0, 0, dir * 90);

		if(dir == 0){
			bacon.x = rand (screen_w);
			bacon.y = screen_h;
			update_action (act_update_up);
		}else if(dir == 1){
			bacon.x = screen_w;
			bacon.y = rand (screen_h);
			update_action (act_update_left);
		}else if(dir == 2){
			bacon.x = rand (screen_w);
			bacon.y = 0;
			update_action (act_update_down);
		}else if(dir == 3){
			bacon.x = 0;
			bacon.y = rand (screen_h);
			update_action (act_update_right);
		}
	}

	public void act_update_up ()
	{
		bacon.y -= speed * dt;
		// Each direction removes the actor once it passes the edge opposite its start.
		if (bacon.y < 0) {
			delete ();
		}
	}
	
	public void act_update_left ()
	{
		bacon.x -= speed * dt;
		if (bacon.x < 0) {
			delete ();
		}
	}
	
	public void act_update_down ()
	{
		bacon.y += speed * dt;
		if (bacon.y > screen_h) {
			delete ();
		}
	}
	
	public void act_update_right ()
	{
		bacon.x += speed * dt;
		if (bacon.x > screen_w) {
			delete ();
		}
	}

	public void delete ()
	{
		Destroy (this.gameObject);
	}
}
