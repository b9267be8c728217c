// a stand-in for the Unity engine, not Unity's code: objects, components and the transform hierarchy
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<object, object> ();
			var copy = Copy (original, null, copies);
			//references into the copied hierarchy point at the copies, the others stay
			foreach (var c in copies.Values) {
				for (var t = c.GetType (); t != null; t = t.BaseType) {
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue (c) is Object v && copies.TryGetValue (v, out var inside)) {
							f.SetValue (c, inside);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> copies) {
			var copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (var c in original.components) {
				if (c is Transform) {
					continue;
				}
				// MemberwiseClone copies every field, private ones too, whereas Unity copies only
				// serialized fields.
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
				copies[c] = k;
			}
			foreach (var child in original.transform.children) {
				Copy (child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		public static void Destroy (Object obj) {
			// Only whole objects can be destroyed here, because a component fails the cast; Unity
			// removes just that component.
			Host.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		//like Unity, a new object stands in the scene
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			// No Awake runs here, whereas Unity calls it on a new script during AddComponent.
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (var c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			return Host.scene.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		Transform above;

		public Transform parent {
			get { return above; }
			set {
				above?.children.Remove (this);
				above = value;
				above?.children.Add (this);
			}
		}

		//a child keeps its place beside its parent
		public Vector3 position {
			// The parent's rotation is not applied to the offset, unlike in Unity.
			get { return above == null ? localPosition : above.position + localPosition; }
			set { localPosition = above == null ? value : value - above.position; }
		}

		public Vector3 up {
			get { return rotation * new Vector3 (0, 1, 0); }
		}

		public Vector3 right {
			get { return rotation * new Vector3 (1, 0, 0); }
		}

		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}

		public Transform GetChild (int index) {
			return children[index];
		}
	}
}
