// a stand-in for the Unity engine, not Unity's code: plain 2D physics of boxes and circles
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float drag;

		//a body's mass is 1
		public void AddForce (Vector2 force) {
			velocity.x += force.x * Physics2D.step;
			velocity.y += force.y * Physics2D.step;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal Vector2 extents;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size {
			set { extents = new Vector2 (value.x / 2, value.y / 2); }
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius {
			// A circle is tested as a square with half-side equal to its radius, whereas Unity's
			// circle is round. Rotation is ignored for every collider.
			set { extents = new Vector2 (value, value); }
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	static class Physics2D {
		internal const float step = 0.02f;
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Step (GameObject[] objects) {
			var colliders = new List<Collider2D> ();
			foreach (var o in objects) {
				foreach (var c in o.components) {
					if (c is Collider2D k && k.enabled && o.activeInHierarchy) {
						colliders.Add (k);
					}
				}
			}
			foreach (var o in objects) {
				var body = o.GetComponent<Rigidbody2D> ();
				if (body != null && o.activeInHierarchy) {
					body.velocity.y -= 9.81f * step;
					body.velocity.x /= 1 + body.drag * step;
					body.velocity.y /= 1 + body.drag * step;
					Move (body, colliders, false);
					Move (body, colliders, true);
				}
			}
			//each contact is told once, when it begins
			var touching = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D> () != null || b.GetComponent<Rigidbody2D> () != null) && Gap (a, b, false) < 0.01f && Gap (a, b, true) < 0.01f) {
						touching.Add ((a, b));
					}
				}
			}
			// No Stay or Exit messages follow here, unlike Unity, which sends them while contacts
			// last and when they end.
			var begun = new List<(Collider2D, Collider2D)> (touching);
			begun.RemoveAll (contacts.Contains);
			contacts = touching;
			foreach (var (a, b) in begun) {
				if (a.isTrigger || b.isTrigger) {
					Tell (a.gameObject, "OnTriggerEnter2D", b);
					Tell (b.gameObject, "OnTriggerEnter2D", a);
				} else {
					Tell (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Tell (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		static void Tell (GameObject o, string message, object argument) {
			foreach (var c in o.components.ToArray ()) {
				if (c is MonoBehaviour b && o.activeInHierarchy) {
					Host.Send (b, message, argument);
				}
			}
		}

		//moves a body along one axis; its solid colliders stop against the solid ones of objects without a body
		static void Move (Rigidbody2D body, List<Collider2D> colliders, bool vertical) {
			var v = vertical ? body.velocity.y : body.velocity.x;
			if (v == 0) {
				return;
			}
			var t = body.transform;
			t.position += (vertical ? new Vector3 (0, v, 0) : new Vector3 (v, 0, 0)) * step;
			foreach (var mine in colliders) {
				if (mine.gameObject != body.gameObject || mine.isTrigger) {
					continue;
				}
				foreach (var wall in colliders) {
					// Bodies never block one another here; only solids without a body stop them.
					// Unity resolves contacts between bodies as well.
					if (wall.isTrigger || wall.GetComponent<Rigidbody2D> () != null || Gap (mine, wall, false) > -0.0001f || Gap (mine, wall, true) > -0.0001f) {
						continue;
					}
					//back to touching, on the side it came from
					var p = t.position;
					var w = wall.transform.position;
					if (vertical) {
						p.y = w.y - Math.Sign (v) * (mine.extents.y + wall.extents.y);
						body.velocity.y = 0;
					} else {
						p.x = w.x - Math.Sign (v) * (mine.extents.x + wall.extents.x);
						body.velocity.x = 0;
					}
					t.position = p;
				}
			}
		}

		static float Gap (Collider2D a, Collider2D b, bool vertical) {
			var d = a.transform.position - b.transform.position;
			return vertical ? Math.Abs (d.y) - a.extents.y - b.extents.y : Math.Abs (d.x) - a.extents.x - b.extents.x;
		}
	}
}
