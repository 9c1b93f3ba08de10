// Stand-in for the Unity engine's objects and components: headless, no rendering and no sound device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal bool destroyed;
		public string name;

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj)
		{
			// Takes effect at once, whereas Unity destroys at the end of the frame; children under
			// the transform are left in place, unlike Unity.
			obj.destroyed = true;
			var game_object = obj as GameObject;
			if (game_object == null) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
				return;
			}
			scene.Remove (game_object);
			foreach (var component in game_object.components) component.destroyed = true;
		}

		public static Object Instantiate (Object original)
		{
			// Copies only the name and layer, not the components, unlike Unity, which clones the
			// whole object.
			return new GameObject (original.name + "(Clone)") { layer = ((GameObject)original).layer };
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return scene.SelectMany (obj => obj.components).Where (type.IsInstanceOfType).ToArray<Object> ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public int layer;
		public Transform transform;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool in_scene)
		{
			this.name = name;
			if (in_scene) scene.Add (this);
			transform = (Transform)AddComponent (typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return (AudioSource)GetComponent (typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent (typeof(Renderer)); } }

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (obj => obj.name == name);
		}

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			Application.awake (component);
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;

		public Vector3 position {
			// Adds parent positions only, ignoring rotation and scale, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Component
	{
		public float orthographicSize;
		/// <summary>
		/// Returns the first camera found, with no check of the MainCamera tag that Unity requires.
		/// </summary>
		public static Camera main { get { return (Camera)FindObjectsOfType (typeof(Camera)).FirstOrDefault (); } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float time, volume = 1;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("play " + clip.name + (time > 0 ? " from " + time + " s" : ""));
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			Console.WriteLine ("play " + clip.name);
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter, MiddleRight }

	public class TextMesh : Component
	{
		public string text;
		public int fontSize;
		public float characterSize = 1;
		public Color color = new Color (1, 1, 1, 1);
		public TextAnchor anchor;
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class GUISkin : Object
	{
	}
}
