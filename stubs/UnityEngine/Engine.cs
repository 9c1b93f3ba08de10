// Stand-in for the Unity engine's player loop, scenes, input, saved preferences and resources: headless, one frame a call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Application
	{
		public static int targetFrameRate, loadedLevel = -1;
		public static string[] levels = new string[0];
		public static Action<string> build_level;
		static int next_level = -1;
		static List<MonoBehaviour> waking;

		public static string loadedLevelName { get { return levels [loadedLevel]; } }

		public static void LoadLevel (string name)
		{
			LoadLevel (Array.IndexOf (levels, name));
		}

		public static void LoadLevel (int index)
		{
			next_level = index;
		}

		public static void Frame ()
		{
			var behaviours = Object.FindObjectsOfType (typeof(MonoBehaviour)).Cast<MonoBehaviour> ().ToArray ();
			foreach (var behaviour in behaviours.Where (b => b && !b.started)) {
				behaviour.started = true;
				send (behaviour, "Start");
			}
			foreach (var message in new[] { "Update", "OnGUI" })
				foreach (var behaviour in behaviours) if (behaviour) send (behaviour, message);
			Time.time += Time.deltaTime;
			if (next_level >= 0) load ();
		}

		internal static void awake (Component component)
		{
			var behaviour = component as MonoBehaviour;
			if (behaviour == null) return;
			if (waking != null) waking.Add (behaviour);
			else send (behaviour, "Awake");
		}

		static void load ()
		{
			foreach (var obj in Object.scene.Where (obj => !obj.kept).ToArray ()) Object.Destroy (obj);
			loadedLevel = next_level;
			next_level = -1;
			waking = new List<MonoBehaviour> ();
			build_level (loadedLevelName);
			var woken = waking;
			waking = null;
			foreach (var behaviour in woken) if (behaviour) send (behaviour, "Awake");
		}

		static void send (MonoBehaviour behaviour, string message)
		{
			var method = behaviour.GetType ().GetMethod (message, Type.EmptyTypes);
			if (method != null) ((Action)Delegate.CreateDelegate (typeof(Action), behaviour, method)) ();
		}
	}

	public class Time
	{
		public static float time, deltaTime = 1f / 60;
	}

	public class Screen
	{
		public static int width = 640, height = 1136;
	}

	public class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;

		/// <summary>
		/// Every button reads the same flags set by the player, so the button argument is ignored,
		/// unlike Unity, which tracks each button separately.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButton (int button) { return mouseHeld; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
	}

	public class GUI
	{
		public static GUISkin skin;

		/// <summary>
		/// Draws nothing and only reports a release inside the rectangle, whereas Unity also
		/// renders the button.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			return Input.mouseUp && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class LayerMask
	{
		static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "BaconIgnore" };

		public static int NameToLayer (string layerName)
		{
			return Array.IndexOf (layers, layerName);
		}
	}

	public class PlayerPrefs
	{
		static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> all ()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, int> ();
			if (File.Exists (path))
				foreach (var pair in File.ReadAllLines (path).Select (line => line.Split ('=')))
					prefs [pair [0]] = int.Parse (pair [1]);
			return prefs;
		}

		public static int GetInt (string key)
		{
			int value;
			all ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			// Each change rewrites PlayerPrefs.txt at once, whereas Unity writes preferences to
			// disk on quit or on Save.
			all () [key] = value;
			save ();
		}

		public static void DeleteAll ()
		{
			all ().Clear ();
			save ();
		}

		static void save ()
		{
			File.WriteAllLines (path, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public class Resources
	{
		static string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			if (loaded.TryGetValue (path, out asset)) return asset;
			var dir = Path.Combine (folder, Path.GetDirectoryName (path));
			var file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return loaded [path] = file == null ? null : load (file);
		}

		public static Object[] LoadAll (string path, Type systemTypeInstance)
		{
			var dir = Path.Combine (folder, path);
			if (!Directory.Exists (dir)) return new Object[0];
			return Directory.GetFiles (dir, "*", SearchOption.AllDirectories).Select (load).Where (systemTypeInstance.IsInstanceOfType).ToArray ();
		}

		static Object load (string file)
		{
			var name = Path.GetFileNameWithoutExtension (file);
			switch (Path.GetExtension (file)) {
			case ".png":
				var header = File.ReadAllBytes (file);
				// Only the image size comes from the file; no pixels are loaded, unlike Unity's
				// Texture2D.
				return new Texture2D { name = name, width = big_endian (header, 16), height = big_endian (header, 20) };
			case ".wav":
				return new AudioClip { name = name };
			case ".prefab":
				return new GameObject (name, false);
			}
			return null;
		}

		static int big_endian (byte[] bytes, int at)
		{
			return bytes [at] << 24 | bytes [at + 1] << 16 | bytes [at + 2] << 8 | bytes [at + 3];
		}
	}
}
