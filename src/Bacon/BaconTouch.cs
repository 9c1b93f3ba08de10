/*
 * Copies mouse button 0 into the one touch; call InputDevice each frame before UpdateTouchEvent
 * reads it.
 */
using UnityEngine;

public class BaconTouch
{
	public static BaconTouch[] touches = { new BaconTouch () };
	public Vector3 position;
	public bool isBegan, isMoved, isEnded;

	public static void InputDevice ()
	{
		var touch = touches [0];
		var pos = Input.mousePosition;
		touch.isBegan = Input.GetMouseButtonDown (0);
		// Moved excludes the press frame and needs a changed position.
		touch.isMoved = Input.GetMouseButton (0) && !touch.isBegan && (pos.x != touch.position.x || pos.y != touch.position.y);
		touch.isEnded = Input.GetMouseButtonUp (0);
		touch.position = pos;
	}
}
