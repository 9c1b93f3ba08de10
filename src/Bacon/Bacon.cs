/*
 * Fixed 640 by 1136 screen rectangle and its center point.
 */
using UnityEngine;

public class Bacon
{
	public static Vector2 center = new Vector2 (320, 568);
	public static Rect screen = new Rect (0, 0, 640, 1136);
}
