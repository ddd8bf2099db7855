// Stand-in for the Unity engine (not Unity's code): GUI, textures, animation, sound, camera and
// renderers. Nothing is drawn or heard: they keep what the scripts set, and played clips are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	// Missing art: every resource is a blank texture named after its path.
	public static class Resources
	{
		public static Object Load (string path) => new Texture { name = path };
	}

	public class GUIStyle
	{
		public string name;

		public GUIStyle () { }

		public GUIStyle (GUIStyle other) { name = other.name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle (string name) => new GUIStyle { name = name };
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image) { }

		// Pressed in the frame the mouse goes down inside it; GUI y runs from the top of the screen.
		public static bool Button (Rect position, string text, GUIStyle style) => Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public class GUITexture : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public void SetTrigger (string name) { parameters[name] = true; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Engine.played.Add (clip); }
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public string sortingLayerName;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
