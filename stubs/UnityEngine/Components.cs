// Engine stand-in: the components that src/ uses, kept without simulation.
// Colliders detect nothing (the host delivers contacts); no sound is played; art is blank.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component {
		public Vector3 velocity;
		// Kept as the engine's call; there is no physics here to move the body.
		public void AddForce (Vector3 force, ForceMode mode) {
		}
	}

	public enum WrapMode { Once, Loop, ClampForever }
	public enum PlayMode { StopAll }

	public class AnimationState {
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
	}

	// One clip plays at a time: the last one played or cross-faded.
	public class Animation : Behaviour {
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		[NonSerialized] string playing;
		public WrapMode wrapMode;

		public AnimationState this [string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s)) states [name] = s = new AnimationState ();
				return s;
			}
		}
		public void Play (string name) { playing = name; }
		public void Play (string name, PlayMode mode) { playing = name; }
		public void CrossFade (string name) { playing = name; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class Animator : Behaviour {
		// Kept as the engine's call; nothing reads an animator's parameters here.
		public void SetFloat (string name, float value) {
		}
	}

	public class AudioClip : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		// A one-shot leaves nothing playing here.
		public void PlayOneShot (AudioClip clip) {
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) {
					Camera c = g.GetComponent<Camera> ();
					if (g.tag == "MainCamera" && g.activeInHierarchy && c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Orthographic: orthographicSize world units from the centre to the top of the screen.
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 d = p - transform.position;
			float scale = Screen.height / 2f / orthographicSize;
			return new Vector3 (Screen.width / 2f + d.x * scale, Screen.height / 2f + d.y * scale, d.z);
		}
	}
}
