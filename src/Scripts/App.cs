/*
 * Holds the fixed 640x1136 design layout and, on Awake, fits the main orthographic camera to the
 * device's aspect ratio. The resulting margin_top feeds the static swipe-board and play-area
 * positions that the other game scripts read.
 */
using UnityEngine;

[System.Serializable]
public class App : MonoBehaviour
{
	[System.NonSerialized]
	protected static int SWIPE_BOARD_HEIGHT = 400;
	[System.NonSerialized]
	public static int margin_top;

	#region properties

	public static float swipe_board_cy {
		get { return swipe_board_top + SWIPE_BOARD_HEIGHT / 2; }
	}

	public static float swipe_board_top {
		// With margin_top 88 this gives 1136 − 400 − 110 = 626, so swipe_board_cy is 826 and
		// gameScreenCY is 313.
		get { return 1136 - SWIPE_BOARD_HEIGHT - margin_top*1.25f; }
	}

	public static int gameScreenCX {
		get { return 640 / 2; }
	}

	public static float gameScreenCY {
		get { return swipe_board_top / 2; }
	}

	#endregion

	public void Awake ()
	{
		Application.targetFrameRate = 60;
		init_bacon_camera ();
	}

	public void init_bacon_camera ()
	{
		// For a 640x960 screen the ratio is about 0.845, so the view shrinks and margin_top =
		// (int)(1136 × 0.155 / 2) = 88.
		var ratio = (640.0 / 1136.0) / ((double)Screen.width / Screen.height);
		Camera.main.orthographicSize *= (float)ratio;

		margin_top = (int)(1136.0 * (1 - ratio) / 2);
		BaconPlain.root ().y = -568 + margin_top;
	}
}
