// Engine stand-in: a transform hierarchy with position and rotation (no scale).
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		Transform mParent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.rotation * localPosition + mParent.position; }
			set { localPosition = mParent == null ? value : mParent.rotation.Inverse () * (value - mParent.position); }
		}
		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : mParent.rotation.Inverse () * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach (value);
				position = p;
				rotation = r;
			}
		}
		internal void Attach (Transform value) {
			if (mParent != null) mParent.children.Remove (this);
			mParent = value;
			if (value != null) value.children.Add (this);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation (d);
		}
		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}
}
