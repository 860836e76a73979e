using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a level through the example's build list and drives it with the example's commands.
static class Game {
	public static StringWriter output;

	public static void Start (string level) {
		output = new StringWriter ();
		Console.SetOut (output);
		Host.Start (level);
		UnityEngine.Random.InitState (7);
	}

	public static string Do (params string[] commands) {
		string s = null;
		foreach (string c in commands) {
			s = Host.Do (c);
			Assert.StartsWith (Engine.LevelName + " t=", s);
		}
		return s;
	}

	// Any object of the level, shown or hidden.
	public static GameObject Obj (string name) {
		return Engine.Objects.FirstOrDefault (g => g.name == name);
	}

	public static T Get<T> (string name) where T : Component {
		return Obj (name).GetComponent<T> ();
	}

	public static bool Shown (string name) {
		return Obj (name).activeInHierarchy;
	}

	public static GameObject[] Tagged (string tag) {
		return Engine.Objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
	}

	public static float Z (string name) {
		return Obj (name).transform.position.z;
	}

	// Waits in steps of a tenth of a second until done, at most the given time.
	public static void Until (Func<bool> done, float seconds = 60) {
		for (float t = 0; t < seconds && !done (); t += 0.1f) Host.Do ("wait 0.1");
		Assert.True (done ());
	}

	public static GameObject[] Tiles () {
		return Engine.Objects.Where (g => g.GetComponent<TilesScript> () != null && g.transform.parent == null).ToArray ();
	}

	static float Length (GameObject tile) {
		return tile.tag == "StraightTile" ? 28.29998f : tile.tag == "CrossRoad" ? 16.07004f : 50.91928f;
	}

	// Each tile stands half its own length plus half the previous one's beyond it.
	public static void AssertSpacing (GameObject[] tiles) {
		for (int i = 1; i < tiles.Length; i++) {
			float gap = tiles [i].transform.position.z - tiles [i - 1].transform.position.z;
			Assert.Equal (Length (tiles [i - 1]) / 2 + Length (tiles [i]) / 2, gap, 0.01);
		}
	}
}
