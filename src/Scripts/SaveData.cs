/*
 * Reads and writes progress in PlayerPrefs: a high score per GameParams.stage, a running total
 * score and a 0/1 unlock flag per stage. Keys that were never written read as 0.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{

	public static int highScore {
		get {
			return PlayerPrefs.GetInt ("height_score_" + GameParams.stage);
		}
		set {
			PlayerPrefs.SetInt ("height_score_" + GameParams.stage, value);
		}
	}

	public static int totalScore {
		get {
			return PlayerPrefs.GetInt ("total_score");
		}
		set {
			PlayerPrefs.SetInt ("total_score", value);
		}
	}

	public static bool IsUnlocked (int stage)
	{
		// Stage 0 and below count as unlocked without any stored flag.
		if (stage <= 0) {
			return true;
		}
		return PlayerPrefs.GetInt ("is_unlocked_stage_" + stage) == 1;
	}

	public static void UnlockStage (int stage)
	{
		PlayerPrefs.SetInt ("is_unlocked_stage_" + stage, 1);
	}

	public static void LockStage (int stage)
	{
		PlayerPrefs.SetInt ("is_unlocked_stage_" + stage, 0);
	}

	public static void DebugReset ()
	{
		// highScore is keyed by GameParams.stage, so the loop switches the stage to each value
		// from 0 to 3 and restores it afterwards.
		var tmp = GameParams.stage;

		totalScore = 0;

		for (var i = 0; i < 4; ++i) {
			GameParams.stage = i;
			highScore = 0;
			LockStage (i);
		}

		GameParams.stage = tmp;
	}
}
