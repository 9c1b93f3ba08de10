/*
 * Spawns Seeds and Viruses on two independent countdowns, which reload from the GameParams waits
 * read once in Start.
 */
using UnityEngine;

[System.Serializable]
public class SeedController : BaconMonoBehaviour
{
	protected float seed_wait;
	protected float virus_wait;
	protected float seed_wait_max = 1;
	protected float virus_wait_max = 1;
	
	public void Start ()
	{
		var game_params = (GameParams)GameObject.Find("GameParams").GetComponent(typeof(GameParams));
		seed_wait_max = game_params.paramSeedWait;
		virus_wait_max = game_params.paramVirusWait;
	}

	public void Update ()
	{
		// Both timers begin at 0, so the first seed and virus appear on the first frame; a wait of
		// 0.34 s gives about three per second.
		if (seed_wait <= 0) {
			Seed.Create ();
			seed_wait = seed_wait_max;
		}
		seed_wait -= dt;

		if (virus_wait <= 0) {
			Virus.Create ();
			virus_wait = virus_wait_max;
		}
		virus_wait -= dt;
	}
}
