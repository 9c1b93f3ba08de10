/*
 * Text item: Create makes a named object with a TextMesh, sets its text and parents it under the
 * shared root; the properties read and write straight through to that TextMesh.
 */
using UnityEngine;

public class BaconText : BaconPlain
{
	public TextMesh textMesh;

	public static BaconText Create (string text)
	{
		var obj = new GameObject (text);
		var bacon = (BaconText)obj.AddComponent (typeof(BaconText));
		bacon.textMesh = (TextMesh)obj.AddComponent (typeof(TextMesh));
		bacon.text = text;
		bacon.transform.parent = root ().transform;
		return bacon;
	}

	#region properties

	public string text {
		get { return textMesh.text; }
		set { textMesh.text = value; }
	}

	public int fontSize {
		get { return textMesh.fontSize; }
		set { textMesh.fontSize = value; }
	}

	public TextAnchor anchor {
		get { return textMesh.anchor; }
		set { textMesh.anchor = value; }
	}

	#endregion
}
