/*
 * Draws a row of IMGUI buttons across the top of the screen. The first reloads the current scene,
 * the second wipes saved scores and stage unlocks before reloading, and the third has no action.
 */
using UnityEngine;

[System.Serializable]
public class DebugMenu : MonoBehaviour
{
	protected GUISkin mainmenuSkin;

	public void OnGUI ()
	{
		var scrW = Screen.width;

		GUI.skin = mainmenuSkin;
		
		var labels = new string[] { "RELOAD", "RESET DATA", "---" };
		for (var i = 0; i < labels.Length; ++i) {
			var label = string.Format(labels[i], i+1);

			// Sizes scale with screen width; on a 640-wide screen the buttons are 192 × 51.2 and
			// start at x 3.2, 198.4 and 393.6.
			var width = 0.30f * scrW;
			var height = 0.080f * scrW;
			var spaceX = 0.005 * scrW;
			var spaceY = 0.0575 * scrW;

			var rect = new Rect((float)(spaceX + i*(width + spaceX)), (float)spaceY, width, height);
			
			if (GUI.Button (rect, label)) {
				if( i == 0) Application.LoadLevel (Application.loadedLevel);
				if( i == 1){
					SaveData.DebugReset();
					Application.LoadLevel (Application.loadedLevel);
				}
			}
		}

	}
}
