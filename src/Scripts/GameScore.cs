/*
 * Shows the live score as a large, 10%-opaque number centered in the play area, plus a high-score
 * label. Both are refreshed every frame from GameParams.score and SaveData.highScore.
 */
using UnityEngine;

[System.Serializable]
public class GameScore : MonoBehaviour
{
	protected BaconText score_text;
	protected BaconText high_score_text;

	public void Start ()
	{
		score_text = BaconText.Create (string.Empty);
		score_text.x = App.gameScreenCX;
		score_text.y = App.gameScreenCY;
		score_text.textMesh.characterSize = 0.15f;
		score_text.textMesh.fontSize = 140;
		score_text.textMesh.color = new Color (1, 1, 1, 0.1f);
		score_text.anchor = TextAnchor.MiddleCenter;

		high_score_text = BaconText.Create (string.Empty);
		high_score_text.anchor = TextAnchor.UpperLeft;
	}

	public void Update ()
	{
		score_text.text = GameParams.score.ToString ();
		high_score_text.text = "HISCORE " + SaveData.highScore.ToString ();
	}
}
