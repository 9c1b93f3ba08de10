/*
 * Base for drawn items, all parented under one shared root, with y growing downward from the top;
 * UpdateTouchEvent hands the single touch to every texture with a handler whose box contains it.
 */
using UnityEngine;

public class BaconPlain : MonoBehaviour
{
	[System.NonSerialized]
	protected static BaconPlain root_plain;

	#region properties

	public float x {
		get { return transform.localPosition.x; }
		set { transform.localPosition = new Vector3 (value, transform.localPosition.y, transform.localPosition.z); }
	}

	public float y {
		get { return -transform.localPosition.y; }
		set { transform.localPosition = new Vector3 (transform.localPosition.x, -value, transform.localPosition.z); }
	}

	#endregion

	public static BaconPlain root ()
	{
		if (!root_plain) {
			root_plain = (BaconPlain)new GameObject ("Bacon").AddComponent (typeof(BaconPlain));
			// Shifting the root left by half the 640 width puts local x = 320 at the world origin.
			root_plain.x = -320;
		}
		return root_plain;
	}

	public static void UpdateTouchEvent ()
	{
		var touch = BaconTouch.touches [0];
		// Both axes scale by width alone: on a 320-wide screen, touch x 100 becomes 200.
		var touch_x = touch.position.x * 640 / Screen.width;
		var touch_y = (Screen.height - touch.position.y) * 640 / Screen.width;
		foreach (BaconTexture bacon in Object.FindObjectsOfType (typeof(BaconTexture))) {
			if (bacon.touchEvent == null || !bacon) continue;
			if (Mathf.Abs (touch_x - bacon.x) <= bacon.width / 2f && Mathf.Abs (touch_y - bacon.y) <= bacon.height / 2f) {
				bacon.touchEvent (touch, bacon);
			}
		}
	}

	public void SetPosition (float x, float y, float z = 0)
	{
		transform.localPosition = new Vector3 (x, -y, z);
	}
}
