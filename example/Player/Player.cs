// Does Unity's part for the game: builds the five scenes, runs the frames and takes typed commands.
using System;
using System.Linq;
using UnityEngine;

public class Player
{
	public static void Main (string[] args)
	{
		// Argument one names the first scene; the screen size changes only when both width and
		// height follow.
		if (args.Length > 2) {
			Screen.width = int.Parse (args [1]);
			Screen.height = int.Parse (args [2]);
		}
		start (args.Length > 0 ? args [0] : "Title");
		string line;
		while ((line = Console.ReadLine ()) != null) command (line);
	}

	public static void start (string scene)
	{
		// LoadLevel only records the index; the frame below builds the scene, at the end of
		// Application.Frame.
		Application.levels = new[] { "Title", "SelectMode", "BeforeGame", "Game", "Result" };
		Application.build_level = build;
		Application.LoadLevel (scene);
		frame (false, false, false);
	}

	public static void command (string line)
	{
		// A word then numbers; a blank or unknown word does nothing.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var n = words.Skip (1).Select (float.Parse).ToArray ();
		switch (words.FirstOrDefault ()) {
		case "tap":
			press (n [0], n [1]);
			release ();
			break;
		case "drag":
			press (n [0], n [1]);
			// Twenty held frames: the first ten step evenly to the end point (i = 5 gives
			// halfway), the last ten stay there as f stops at 1.
			for (var i = 1; i <= 20; i++) {
				var f = Math.Min (i, 10) / 10f;
				move (n [0] + (n [2] - n [0]) * f, n [1] + (n [3] - n [1]) * f);
				frame (false, true, false);
			}
			release ();
			break;
		case "wait":
			// One second at the default delta of 1/60 gives 60 frames.
			for (var i = 0; i < Math.Round (n [0] / Time.deltaTime); i++) frame (false, false, false);
			break;
		case "show":
			show ();
			break;
		}
	}

	static void press (float x, float y)
	{
		move (x, y);
		frame (true, true, false);
	}

	static void release ()
	{
		frame (false, false, true);
	}

	static void move (float x, float y)
	{
		// Commands use a top-left origin: y = 100 on a 1136-high screen becomes 1036.
		Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
	}

	static void frame (bool down, bool held, bool up)
	{
		// Taken before the frame: if the frame loaded a scene, the old camera is destroyed (or
		// none existed yet), so the load is printed and one more frame starts the new scene.
		var camera = Camera.main;
		Input.mouseDown = down;
		Input.mouseHeld = held;
		Input.mouseUp = up;
		Application.Frame ();
		if (camera) return;
		Console.WriteLine ("load " + Application.loadedLevelName);
		frame (false, false, false);
	}

	static void show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName);
		// Plain items such as the root print nothing.
		foreach (BaconPlain bacon in UnityEngine.Object.FindObjectsOfType (typeof(BaconPlain))) {
			var texture = bacon as BaconTexture;
			var text = bacon as BaconText;
			if (texture) Console.WriteLine ("  {0} at {1:0.#},{2:0.#} {3}x{4} alpha {5:0.##}{6}", texture.name, bacon.x, bacon.y, texture.width, texture.height, texture.color.a, texture.renderer.enabled ? "" : " hidden");
			if (text) Console.WriteLine ("  \"{0}\" at {1:0.#},{2:0.#} alpha {3:0.##}", text.text, bacon.x, bacon.y, text.textMesh.color.a);
		}
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType (typeof(AudioSource)))
			if (source.isPlaying) Console.WriteLine ("  music " + source.clip.name + (source.volume == 0 ? " muted" : ""));
	}

	/// <summary>
	/// Every scene gets a camera with App; 568 is half the 1136-pixel height of Bacon.screen.
	/// </summary>
	public static void build (string scene)
	{
		((Camera)add ("Main Camera", typeof(Camera), typeof(App)).GetComponent (typeof(Camera))).orthographicSize = 568;
		switch (scene) {
		case "Title":
			add ("Title", typeof(Title));
			((TitleBgm)add ("TitleBgm", typeof(AudioSource), typeof(TitleBgm)).GetComponent (typeof(TitleBgm))).clip = (AudioClip)Resources.Load ("audio/truth");
			break;
		case "Game":
			add ("EmptyGameObject", typeof(AudioSource), typeof(GameDirector)).audio.clip = (AudioClip)Resources.Load ("audio/soudai");
			((GameParams)add ("GameParams", typeof(GameParams)).GetComponent (typeof(GameParams))).unlock_scores = new[] { 30, 60, 90, 120 };
			add ("SeedController", typeof(SeedController));
			add ("GameScore", typeof(GameScore));
			add ("SoundEffector", typeof(AudioSource), typeof(SoundEffector));
			add ("DebugMenu", typeof(DebugMenu));
			break;
		default:
			// Other scenes get one object with the same-named type from the Game assembly.
			add (scene, Type.GetType (scene + ", Game"));
			break;
		}
	}

	/// <summary>
	/// During a scene build, Awake for these components waits until the build ends.
	/// </summary>
	static GameObject add (string name, params Type[] components)
	{
		var obj = new GameObject (name);
		foreach (var type in components) obj.AddComponent (type);
		return obj;
	}
}
