// Stand-in for the Unity engine (not Unity's code): plain 2D physics of boxes, with gravity, contacts
// and the collision and trigger messages that the scripts handle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		public void AddForce (Vector2 force) { velocity += force * (Time.deltaTime / mass); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	// The box is centred on its transform.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public static class LayerMask
	{
		public static int NameToLayer (string name) => Array.IndexOf (Engine.layers, name);
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		/// <summary>
		/// A disabled collider still takes part in this stub, while Unity ignores it.
		/// </summary>
		static List<BoxCollider2D> Colliders () => Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<BoxCollider2D> ()).ToList ();

		public static bool Linecast (Vector2 start, Vector2 end, int layerMask) => Colliders ().Any (c => (layerMask & 1 << c.gameObject.layer) != 0 && Meets (start, end, c));

		// Whether the segment crosses the box (slab test).
		static bool Meets (Vector2 a, Vector2 b, BoxCollider2D c)
		{
			// The box ignores the transform's scale in this stub, while Unity scales its size by
			// it.
			Vector2 m = c.transform.position, h = c.size * 0.5f;
			float t0 = 0, t1 = 1;
			for (int i = 0; i < 2; i++) {
				float d = b[i] - a[i], u = (m[i] - h[i] - a[i]) / d, v = (m[i] + h[i] - a[i]) / d;
				t0 = Math.Max (t0, Math.Min (u, v));
				t1 = Math.Min (t1, Math.Max (u, v));
			}
			return t0 <= t1;
		}

		internal static void Step ()
		{
			var cs = Colliders ();
			foreach (var body in cs.Select (c => c.GetComponent<Rigidbody2D> ()).Where (r => r != null).Distinct ()) {
				body.velocity += gravity * (body.gravityScale * Time.deltaTime);
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					BoxCollider2D a = cs[i], b = cs[j];
					Rigidbody2D ra = a.GetComponent<Rigidbody2D> (), rb = b.GetComponent<Rigidbody2D> ();
					Vector2 d = a.transform.position - b.transform.position;
					float ox = (a.size.x + b.size.x) / 2 - Math.Abs (d.x), oy = (a.size.y + b.size.y) / 2 - Math.Abs (d.y);
					if (ra == null && rb == null || ox <= 0 || oy <= 0)
						continue;
					now.Add ((a, b));
					bool begins = !contacts.Contains ((a, b));
					// Only OnTriggerEnter2D is sent in this stub; Unity also sends OnTriggerStay2D
					// and OnTriggerExit2D.
					if (a.isTrigger || b.isTrigger) {
						if (begins) {
							Send (a.gameObject, "OnTriggerEnter2D", b);
							Send (b.gameObject, "OnTriggerEnter2D", a);
						}
						continue;
					}
					// The axis of least overlap, pointing toward a.
					var n = ox < oy ? new Vector2 (d.x < 0 ? -1 : 1, 0) : new Vector2 (0, d.y < 0 ? -1 : 1);
					// Only a body that meets a collider without a body is pushed out in this stub,
					// so two overlapping bodies stay overlapped, where Unity would separate them.
					if (rb == null)
						PushOut (ra, n, Math.Min (ox, oy));
					else if (ra == null)
						PushOut (rb, -n, Math.Min (ox, oy));
					string message = begins ? "OnCollisionEnter2D" : "OnCollisionStay2D";
					Send (a.gameObject, message, Collision (b, n));
					Send (b.gameObject, message, Collision (a, -n));
				}
			foreach (var (a, b) in contacts)
				if (!now.Contains ((a, b)) && !a.isTrigger && !b.isTrigger) {
					Send (a.gameObject, "OnCollisionExit2D", Collision (b, new Vector2 ()));
					Send (b.gameObject, "OnCollisionExit2D", Collision (a, new Vector2 ()));
				}
			contacts = now;
		}

		static void PushOut (Rigidbody2D body, Vector2 normal, float depth)
		{
			body.transform.position += (Vector3)(normal * depth);
			if (normal.x != 0)
				body.velocity.x = 0;
			else
				body.velocity.y = 0;
		}

		static Collision2D Collision (Collider2D other, Vector2 normal) => new Collision2D { gameObject = other.gameObject, contacts = new[] { new ContactPoint2D { normal = normal } } };

		static void Send (GameObject o, string message, object arg)
		{
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, message, arg);
		}
	}
}
