using UnityEngine;

public class GemsParentDelete : MonoBehaviour {

	// Use this for initialization

	private GameObject archer;

	void Start () {

		archer = GameObject.FindGameObjectWithTag ("archer");

	}
	
	// Update is called once per frame
	void Update () {

		// Once the archer is within 5 units, this object is destroyed 2 seconds later.
		if (Vector3.Distance (transform.position, archer.transform.position) < 5) {

			Destroy (this.gameObject,2);

		}

	}

}
