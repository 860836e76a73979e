// Engine stand-in: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
// Not the engine: no physics, rendering or sound; just what the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return (object)a == (object)b;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return (object)this == o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) {
			if (obj == null) return;
			double at = Engine.time + t;
			double before;
			if (!Engine.destroys.TryGetValue (obj, out before) || at < before) Engine.destroys [obj] = at;
		}

		// Copies a GameObject with its children and components; references inside the copied
		// hierarchy are pointed at the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			// Only a GameObject can be copied here. A component passed as the original throws
			// InvalidCastException, while Unity clones its GameObject and returns the copied
			// component.
			GameObject copy = Copy ((GameObject)original, null, map);
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields (pair.Key, pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject o, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject (o.name);
			c.tag = o.tag;
			c.activeSelf = o.activeSelf;
			map [o] = c;
			map [o.transform] = c.transform;
			c.transform.Attach (parent);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			foreach (Component comp in o.components) {
				if (comp is Transform) continue;
				var n = (Component)Activator.CreateInstance (comp.GetType ());
				c.Add (n);
				map [comp] = n;
			}
			foreach (Transform child in o.transform.children) Copy (child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof(Component); t = t.BaseType) {
				// Every instance field is copied, private ones included, unless it is marked
				// NonSerialized. Unity's Instantiate leaves private fields that lack
				// SerializeField at their defaults.
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined (typeof(NonSerializedAttribute), false)) continue;
					object v = f.GetValue (from);
					Object mapped;
					if (v is Object && map.TryGetValue ((Object)v, out mapped)) v = mapped;
					f.SetValue (to, v);
				}
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; internal set; }
		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) { activeSelf = value; }

		internal void Add (Component c) {
			c.owner = this;
			components.Add (c);
		}
		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SendMessage (string methodName) { SendMessage (methodName, null); }
		/// <summary>
		/// A method that no component has is silently skipped. Unity's SendMessage, with its
		/// default options, logs an error when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour && !c.destroyed) Engine.Call ((MonoBehaviour)c, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			// The name is matched whole against every active object. Unity's Find also treats a
			// name containing '/' as a path through the hierarchy.
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject g in Engine.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool started;
		[NonSerialized] internal List<Routine> routines = new List<Routine> ();

		// Runs the coroutine up to its first yield at once; the frame loop resumes it later.
		public void StartCoroutine (IEnumerator routine) {
			var r = new Routine { body = routine };
			if (r.Step ()) routines.Add (r);
		}

		public static void print (object message) { Console.WriteLine (message); }
	}

	internal class Routine {
		internal IEnumerator body;
		internal double due;
		internal int frame;

		// Advances to the next yield; false once the coroutine has ended.
		internal bool Step () {
			if (!body.MoveNext ()) return false;
			var wait = body.Current as WaitForSeconds;
			due = Engine.time + (wait == null ? 0 : wait.seconds);
			frame = Engine.frame;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
