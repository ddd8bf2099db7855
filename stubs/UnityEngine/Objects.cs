// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours, written from
// what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool Gone => false;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// Only game objects can be destroyed in this stub; a component throws on the cast, where
		/// Unity would remove just that component.
		/// </summary>
		public static void Destroy (Object o) { ((GameObject)o).doomed = true; }

		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).keep = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true, keep, doomed, gone;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		internal override bool Gone => gone;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			// Awake waits for the next frame in this stub, while Unity runs it within AddComponent
			// when the object is active.
			if (c is MonoBehaviour b)
				Engine.pending.Add (b);
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		internal override bool Gone => gameObject.Gone;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// A child keeps its offset from its parent.
		public Vector3 position {
			// Parent rotation and scale are ignored in this stub, while Unity applies them to a
			// child's position.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		public Transform parent {
			get => parentTransform;
			set { var p = position; parentTransform = value; position = p; }
		}

		public Transform Find (string name) => Engine.objects.Find (o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (string methodName)
		{
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Resume (this, (IEnumerator)m.Invoke (this, null));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute
	{
	}
}
