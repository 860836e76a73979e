// Engine stand-in: time, input, levels, settings, screen, physics queries, GUI and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
	}

	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { None, Escape }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// Read from what the host feeds for the current frame.
	public static class Input {
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch (int index) { return Engine.touches [index]; }
		/// <summary>
		/// The button argument is ignored, so every button reports the host's one mouseDown flag.
		/// Unity tracks the left, right and middle buttons separately.
		/// </summary>
		public static bool GetMouseButton (int button) { return Engine.mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return Engine.keyDown == key; }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.level; } }
		public static void LoadLevel (int index) { Engine.pending = index; }
		/// <summary>
		/// A name missing from the build list gives index -1, which Engine.Frame ignores without a
		/// message. Unity logs an error instead.
		/// </summary>
		public static void LoadLevel (string name) { LoadLevel (Engine.levels.FindIndex (l => l.Key == name)); }
		public static void LoadLevelAsync (string name) { LoadLevel (name); }
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
		public static void Quit () {
			Console.WriteLine ("the game quits");
			Engine.quit = true;
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) {
			int v;
			return values.TryGetValue (key, out v) ? v : 0;
		}
		public static void SetInt (string key, int value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random {
		static System.Random rng = new System.Random ();
		public static void InitState (int seed) { rng = new System.Random (seed); }
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
	}

	public static class Physics {
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			var found = new List<Collider> ();
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy || Vector3.Distance (g.transform.position, position) > radius) continue;
				foreach (Component c in g.components) {
					var col = c as Collider;
					if (col != null && col.enabled) found.Add (col);
				}
			}
			return found.ToArray ();
		}
	}

	public static class GUI {
		// True in the frame in which the host taps inside the rectangle (GUI y runs down).
		public static bool Button (Rect position, Texture image, string style) {
			if (Engine.tap == null) return false;
			Vector2 p = Engine.tap.Value;
			return position.Contains (new Vector2 (p.x, Screen.height - p.y));
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	public class ExecuteInEditMode : Attribute {
	}
}
