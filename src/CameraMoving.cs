using UnityEngine;

public class CameraMoving : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 50 units per second along local forward and stops while timeScale is 0.
		transform.Translate(0, 0,50 * Time.deltaTime);
	
	}
}
