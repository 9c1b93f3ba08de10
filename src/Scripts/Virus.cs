/*
 * Implements a hazard that flies across like every FlyingActor while spinning. Coming within 30
 * units of the live egg increments GameParams.miss_count, which GameDirector treats as the end of
 * the round. It then plays a sound, mutes the EmptyGameObject audio and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Virus : FlyingActor
{
	protected int collision_size = 30;
	protected int NEAR_MISS_COLLISION_SIZE = 40;
	protected float play_time;
	protected bool is_near_miss;
	
	public static Virus Create ()
	{
		var texture = BaconTexture.Create ("game/Virus");
		
		var actor = (Virus)texture.gameObject.AddComponent (typeof(Virus));
		
		actor.init (texture);
		
		return actor;
	}

	public void Start ()
	{
		bacon.width *= RENDER_SCALE;
		bacon.height *= RENDER_SCALE;
	}

	public void Update ()
	{
		update_anim ();
		action ();
		if (is_hit ()) {
			GameParams.miss_count += 1;
			Destroy (this.gameObject);
			SoundEffector.Play("oh");
			GameObject.Find("EmptyGameObject").audio.volume = 0f;
		} else {
			// Inside 40 units without a hit, it plays a quiet gasp at most once a second per
			// virus.
			if (is_near_miss && Time.time > play_time + 1) {
				play_time = Time.time;
				SoundEffector.Play("gasp", 0.2f);
			}
		}
	}
	
	public void update_anim ()
	{
		bacon.transform.localRotation = Quaternion.Euler (0, 0, action_timer * 90);
	}
	
	public bool is_hit ()
	{
		if (egg && egg.isAlive) {
			var pos = new Vector2 (bacon.x, bacon.y);
			var distance = Vector2.Distance (pos, egg.col_position);
			// Updated on every test, so is_near_miss reflects only the latest frame.
			is_near_miss = distance < NEAR_MISS_COLLISION_SIZE;
			return distance < collision_size;
		}
		return false;
	}
}
