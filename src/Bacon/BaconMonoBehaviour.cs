/*
 * Shared helpers: frame time, scaling a texture's size (doubled by default, truncated to int),
 * clamping into a range, and a random int from 0 to n - 1.
 */
using UnityEngine;

public class BaconMonoBehaviour : MonoBehaviour
{
	public float dt {
		get { return Time.deltaTime; }
	}

	public void scale_bacon (BaconTexture bacon, float scale = 2f)
	{
		bacon.width = (int)(bacon.width * scale);
		bacon.height = (int)(bacon.height * scale);
	}

	public float clamp (float v, float min, float max)
	{
		return Mathf.Max (min, Mathf.Min (max, v));
	}

	public int rand (int n)
	{
		return Random.Range (0, n);
	}
}
