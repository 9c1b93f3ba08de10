/*
 * Image item holding size, tint, a source rectangle and an optional touch handler; Create parents
 * it under the shared root and, when the texture loads, sizes it to the whole image.
 */
using UnityEngine;

public class BaconTexture : BaconPlain
{
	public int width, height;
	public Color color = new Color (1, 1, 1, 1);
	public Texture2D texture;
	public Rect uv;
	public System.Action<BaconTouch, BaconTexture> touchEvent;

	public static BaconTexture Create (string path)
	{
		// A null path gives an untextured blank item, as create_fader uses.
		var obj = new GameObject (path ?? "blank");
		obj.AddComponent (typeof(Renderer));
		var bacon = (BaconTexture)obj.AddComponent (typeof(BaconTexture));
		bacon.transform.parent = root ().transform;
		if (path != null) bacon.texture = (Texture2D)Resources.Load (path);
		if (bacon.texture) bacon.SetSizeAndTextureUV (0, 0, bacon.texture.width, bacon.texture.height);
		return bacon;
	}

	public void SetSize (int width, int height)
	{
		this.width = width;
		this.height = height;
	}

	public void SetSizeAndTextureUV (int u, int v, int width, int height)
	{
		SetSize (width, height);
		uv = new Rect (u, v, width, height);
	}

	public void SetTextureOffset (int u, int v)
	{
		uv.x = u;
		uv.y = v;
	}
}
