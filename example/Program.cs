// The engine's part: loads a level of the build list, reads commands from standard input, feeds
// the input and contacts that they describe, advances frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// One frame is 1/30 s. The wait command multiplies seconds by 30 so that its frame count
	/// matches this value.
	/// </summary>
	const float frame = 1 / 30f;

	/// <summary>
	/// Reset clears the registered levels, so Register must follow it. Main checks the name against
	/// Levels.names first, so the index passed to Load is 0 to 8.
	/// </summary>
	public static void Start (string level) {
		Engine.Reset ();
		Levels.Register ();
		Engine.Load (Array.IndexOf (Levels.names, level));
	}

	static void Step () {
		// Once Application.Quit has set Engine.quit, later steps run no frames.
		if (!Engine.quit) Engine.Frame (frame);
	}

	// A finger's swipe of 100 pixels over three frames.
	static void Swipe (float dx, float dy) {
		// The swipe starts at the centre of the 800 by 480 screen. Began is at p, and Moved and
		// Ended are at q, each for one frame. Then the touches are cleared.
		var p = new Vector2 (400, 240);
		var q = new Vector2 (p.x + dx, p.y + dy);
		foreach (var t in new[] { new Touch { phase = TouchPhase.Began, position = p }, new Touch { phase = TouchPhase.Moved, position = q }, new Touch { phase = TouchPhase.Ended, position = q } }) {
			Engine.touches = new[] { t };
			Step ();
		}
		Engine.touches = new Touch[0];
	}

	// Only an enabled collider is touched.
	static bool Touches (GameObject g) {
		return g.collider != null && g.collider.enabled;
	}

	// A contact between the named object and the nearest active object with the tag, on both.
	static string Contact (string kind, string name, string tag) {
		GameObject a = GameObject.Find (name);
		if (a == null) return "no active object named " + name;
		if (!Touches (a)) return name + " has no enabled collider";
		// The source object itself is excluded. OrderBy is stable, so objects at equal distance
		// are taken in Engine.objects order.
		GameObject b = Engine.Objects.Where (g => g.tag == tag && g.activeInHierarchy && g != a && Touches (g))
			.OrderBy (g => Vector3.Distance (g.transform.position, a.transform.position)).FirstOrDefault ();
		if (b == null) return "no active object tagged " + tag;
		// A trigger hands each side the other's Collider. A collision hands each side a new
		// Collision that holds the other GameObject.
		if (kind == "trigger") {
			a.SendMessage ("OnTriggerEnter", b.collider);
			b.SendMessage ("OnTriggerEnter", a.collider);
		} else {
			a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b });
			b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a });
		}
		return null;
	}

	// Runs one command and returns what the screen shows after it.
	public static string Do (string line) {
		// Words are split on single spaces. The middle is every word but the first and last, so
		// "send Main Camera Foo" finds "Main Camera" and sends Foo.
		string[] w = line.Trim ().Split (' ');
		string middle = string.Join (" ", w.Skip (1).Take (w.Length - 2));
		string error = null;
		switch (w [0]) {
		case "wait":
			// Seconds are rounded to frames, so "wait 0.5" runs 15 frames.
			for (int i = 0; i < Math.Round (float.Parse (w [1]) * 30); i++) Step ();
			break;
		case "swipe":
			Swipe (w [1] == "left" ? -100 : w [1] == "right" ? 100 : 0, w [1] == "up" ? 100 : 0);
			break;
		case "tap":
			Engine.mouseDown = true;
			// Without coordinates the tap only holds the mouse button down. With them it also sets
			// the point that GUI.Button tests.
			if (w.Length > 2) Engine.tap = new Vector2 (float.Parse (w [1]), float.Parse (w [2]));
			Step ();
			Engine.mouseDown = false;
			Engine.tap = null;
			break;
		case "back":
			Engine.keyDown = KeyCode.Escape;
			Step ();
			Engine.keyDown = KeyCode.None;
			break;
		case "send":
			GameObject g = GameObject.Find (middle);
			if (g == null) error = "no active object named " + middle;
			else g.SendMessage (w [w.Length - 1]);
			break;
		case "trigger":
		case "collide":
			error = Contact (w [0], middle, w [w.Length - 1]);
			break;
		default:
			error = "unknown command: " + line;
			break;
		}
		// An error message replaces the status line.
		return error ?? Status ();
	}

	public static string Status () {
		string s = string.Format ("{0} t={1:0.00} timeScale={2}", Engine.LevelName, Time.time, Time.timeScale);
		if (Camera.main != null) s += " camera=" + Camera.main.transform.position;
		GameObject ui = GameObject.Find ("UI Root");
		if (ui != null) s += " ui=[" + string.Join (" ", Shown (ui.transform)) + "]";
		foreach (GameObject g in Engine.Objects) {
			UILabel label = g.GetComponent<UILabel> ();
			if (label != null && g.activeInHierarchy) s += " " + g.name + "=" + label.text;
		}
		return Engine.quit ? s + " (quit)" : s;
	}

	static IEnumerable<string> Shown (Transform t) {
		for (int i = 0; i < t.childCount; i++) {
			GameObject c = t.GetChild (i).gameObject;
			// A child whose own flag is off is skipped together with its whole subtree. Active
			// children are listed depth first.
			if (!c.activeSelf) continue;
			yield return c.name;
			foreach (string n in Shown (c.transform)) yield return n;
		}
	}

	static void Main (string[] args) {
		string level = args.Length > 0 ? args [0] : Levels.names [0];
		if (!Levels.names.Contains (level)) {
			Console.WriteLine ("no level named " + level + "; the build list: " + string.Join (" ", Levels.names));
			return;
		}
		Host.Start (level);
		Console.WriteLine (Status ());
		string line;
		// The loop ends on quit or at the end of input. Blank lines print nothing.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim () != "") Console.WriteLine (Do (line));
		}
	}
}
