/*
 * Implements a collectible that flies across like every FlyingActor and flips between two frames
 * of its texture. When its leading point comes within 36 units of the live egg, it spawns
 * particles and adds to the score. It also updates the shared combo state and the high score,
 * plays a sound and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Seed : FlyingActor
{
	protected int COLLISION_SIZE = 36;
	protected int real_w;
	protected int anim_idx;
	#region static
	/// <summary>
	/// Shared by all seeds, so the combo window spans hits on different seeds.
	/// </summary>
	[System.NonSerialized]
	protected static float hit_time;
	[System.NonSerialized]
	protected static int combo_count;
	[System.NonSerialized]
	protected static Object particle_resource;
	#endregion
	public static Seed Create ()
	{
		var texture = BaconTexture.Create ("game/sperm_wh_12");

		var actor = (Seed)texture.gameObject.AddComponent (typeof(Seed));
		
		actor.init (texture);
		
		return actor;
	}

	public void Awake ()
	{
		if (!particle_resource) particle_resource = Resources.Load ("Particle System");
	}

	public void Start ()
	{
		// The texture holds two frames side by side; only the left half is shown, and update_anim
		// slides the offset.
		real_w = bacon.width / 2;
		bacon.width = real_w;
		bacon.SetSizeAndTextureUV (0, 0, real_w, bacon.height);
		bacon.width *= RENDER_SCALE;
		bacon.height *= RENDER_SCALE;
	}

	public void Update ()
	{
		update_anim ();
		action ();
		if (is_hit ()) {
			create_effect ();
			GameParams.score += 1;
			
			// A hit within 0.5 s of the previous one scores 4 in total and extends the combo. For
			// example, hits at 10.0 s and 10.3 s give 1 and then 4 points and show "2Combo!!!". A
			// later hit clears the text and restarts the count at 1.
			if (Time.time - hit_time <= 0.5f) {
				GameParams.score += 3;
				combo_count += 1;
				
				combo_text ().text = "" + combo_count + "Combo!!!";
			} else {
				combo_text ().text = string.Empty;
				combo_count = 1;
			}
			hit_time = Time.time;

			// Once set, the flag stays true for the round, even after the stored high score
			// catches up.
			if (!Result.isGotHighScore) Result.isGotHighScore = (GameParams.score > SaveData.highScore);
			// Written on every hit, so the stored high score is current whenever the round ends.
			SaveData.highScore = Mathf.Max (SaveData.highScore, GameParams.score);
			
			Destroy (this.gameObject);
			SoundEffector.Play("bui");
		}
	}

	public void create_effect ()
	{
		var particleObj = Instantiate (particle_resource, this.gameObject.transform.position, Quaternion.Euler (0, 0, 0)) as GameObject;
		particleObj.gameObject.layer = LayerMask.NameToLayer ("BaconIgnore");
	}

	public void update_anim ()
	{
		// Frames 0–3 use offset 0 and frames 4–7 use real_w, so the image switches every 4 frames.
		var anim_interval = anim_idx / 4;
		anim_idx++;
		var index = anim_interval % 2;
		bacon.SetTextureOffset (index % 2 * real_w, 0);
	}

	public bool is_hit ()
	{
		if (egg && egg.isAlive) {			
			var pos = new Vector2 (bacon.x, bacon.y) + collision_diff ();
			var distance = Vector2.Distance (pos, egg.col_position);
			return distance < COLLISION_SIZE;
		}
		return false;
	}

	public Vector2 collision_diff ()
	{
		// Shifts the test point 24 units along the direction of travel, for example (0, −24) for
		// dir 0, which moves toward lower y.
		var val = 24;
		var ret = new Vector2 ();
		if (dir == 0) {
			return new Vector2 (0, -val);
		} else if (dir == 1) {
			return new Vector2 (-val, 0);
		} else if (dir == 2) {
			return new Vector2 (0, val);
		} else if (dir == 3) {
			return new Vector2 (val, 0);
		}
		return ret;
	}
	
	/// <summary>
	/// Reuses a GameObject named ComboText if one exists; otherwise it creates a faint, centered
	/// BaconText 116 units below the play-area center.
	/// </summary>
	public static BaconText combo_text() {
		var path = "ComboText";
		var actor = GameObject.Find(path);
		if(actor){
			return (BaconText)actor.GetComponent(typeof(BaconText));
		}

		var text = BaconText.Create(path);
		text.x = App.gameScreenCX;
		text.y = App.gameScreenCY - 116;
		text.textMesh.fontSize = 60;
		var c = text.textMesh.color;
		c.a = 0.1f;
		text.textMesh.color = c;
		text.anchor = TextAnchor.MiddleCenter;
		return text;
	}
}
