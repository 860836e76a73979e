// Engine stand-in: the host's side of the engine. The host registers the build list, loads a
// level, feeds input and advances frames; each frame runs the scripts as the engine orders them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static Dictionary<Object, double> destroys = new Dictionary<Object, double> ();
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>> ();
		internal static double time;
		internal static int frame;
		internal static int level;
		internal static int pending = -1;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// Input for the next frame, as the host sets it.
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown;
		public static KeyCode keyDown;
		public static Vector2? tap;
		public static bool quit;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray (); } }

		// A fresh start: no level, no settings, time at 0 and running.
		public static void Reset () {
			objects.Clear ();
			destroys.Clear ();
			levels.Clear ();
			PlayerPrefs.DeleteAll ();
			time = 0;
			Time.timeScale = 1;
			pending = -1;
			touches = new Touch[0];
			mouseDown = false;
			keyDown = KeyCode.None;
			tap = null;
			quit = false;
		}

		public static void AddLevel (string name, Action create) {
			levels.Add (new KeyValuePair<string, Action> (name, create));
		}

		public static string LevelName { get { return levels [level].Key; } }

		// Destroys every object of the current level and creates the one at index.
		public static void Load (int index) {
			foreach (GameObject g in objects.ToArray ()) Kill (g);
			destroys.Clear ();
			level = index;
			levels [index].Value ();
		}

		// Takes an object and its children out of the level: a prefab is only copied.
		public static GameObject Prefab (GameObject g) {
			objects.Remove (g);
			foreach (Transform child in g.transform.children) Prefab (child.gameObject);
			return g;
		}

		public static void Frame (float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			var list = new List<MonoBehaviour> ();
			foreach (GameObject g in objects.ToArray ()) {
				foreach (Component c in g.components.ToArray ()) if (c is MonoBehaviour) list.Add ((MonoBehaviour)c);
			}
			foreach (MonoBehaviour b in list) {
				if (!b.started && Active (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			Each (list, "Update");
			foreach (MonoBehaviour b in list) {
				foreach (Routine r in b.routines.ToArray ()) {
					if (!Runs (b) || r.frame == frame || r.due > time + 1e-6) continue;
					if (!r.Step ()) b.routines.Remove (r);
				}
			}
			Each (list, "LateUpdate");
			Each (list, "OnGUI");
			foreach (var d in new List<KeyValuePair<Object, double>> (destroys)) {
				if (d.Value > time + 1e-6) continue;
				destroys.Remove (d.Key);
				if (d.Key is GameObject) Kill ((GameObject)d.Key);
				else if (d.Key is Component) {
					Component c = (Component)d.Key;
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
			}
			if (pending >= 0 && pending < levels.Count) Load (pending);
			else if (pending >= 0) Console.WriteLine ("level " + pending + " is not in the build list");
			pending = -1;
		}

		static bool Active (MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static bool Runs (MonoBehaviour b) { return b.started && Active (b); }

		static void Each (List<MonoBehaviour> list, string method) {
			foreach (MonoBehaviour b in list) if (Runs (b)) Call (b, method, null);
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			g.transform.Attach (null);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray ()) Kill (child.gameObject);
		}

		// Calls a method by name, public or private, with no argument or the one given.
		internal static void Call (MonoBehaviour b, string name, object value) {
			Type t = b.GetType ();
			MethodInfo m;
			if (!methods.TryGetValue ((t, name), out m)) {
				m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [(t, name)] = m;
			}
			if (m == null) return;
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { value };
			m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
