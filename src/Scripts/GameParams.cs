/*
 * Keeps the round's shared state in statics (score, miss count, stage and unlock score) and turns
 * the active stage and the score into difficulty. The level is 0 below 70 points, 1 below 150 and
 * 2 otherwise. FlyingActor reads paramSpeed at each spawn, and SeedController reads the waits once
 * at start.
 */
using UnityEngine;

[System.Serializable]
public class GameParams : MonoBehaviour
{
	[System.NonSerialized]
	public static bool is_debug = true;
	[System.NonSerialized]
	public static int stage;
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static int unlock_score;
	[System.NonSerialized]
	public static int miss_count;
	public int debug_stage;
	/// <summary>
	/// Awake indexes this array by activeStage, so it needs an entry for every stage in use, 0 to
	/// 3.
	/// </summary>
	public int[] unlock_scores = new int[4];

	#region properties
	
	public int activeStage {
		get {
			// The inspector's debug_stage replaces the stored stage while is_debug is set.
			return is_debug ? debug_stage : stage;
		}
	}

	public int level
	{
		get{
			if(score < 70) return 0;
			if(score < 150) return 1;
			return 2;
		}
	}

	public float paramSpeed
	{
		get{
			//  stage    easy  normal    hard
			float[][] speed   = {new float[]{  10,     9,     7}, // stage1
			                     new float[]{   8,     7,     5}, // stage2
			                     new float[]{   7,     6,     5}, // stage3
			                     new float[]{   4,   3.5f,    3}}; // stage4

			// Larger table values mean slower flight; stage 4 at level 2 (3) gives about 333 units
			// per second.
			return 1000f / speed[activeStage][level];
		}
	}

	public float paramSeedWait
	{
		get{
			//  stage      easy    normal      hard
			float[][] seed_wait = {new float[]{0.17f,  0.095f,   0.06f}, // stage1
			                       new float[]{0.075f, 0.065f,  0.035f}, // stage2
			                       new float[]{0.060f, 0.040f,  0.035f}, // stage3
			                       new float[]{0.025f, 0.023f,  0.017f}}; // stage4
			
			// Returns the doubled number of seconds between spawns; stage 1 at level 0 gives 0.34
			// s.
			return seed_wait[activeStage][level] * 2;
		}
	}
	public float paramVirusWait{
		get{
			return paramSeedWait;
		}
	}

	#endregion

	public static void Initialize(){
		score = 0;
		miss_count = 0;
	}

	public void Awake ()
	{
		// Awake runs before any Start, so the static value is set when GameDirector.create_swipebd
		// reads it.
		unlock_score = unlock_scores[activeStage];
	}
}
