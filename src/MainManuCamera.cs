using UnityEngine;

public class MainManuCamera : MonoBehaviour {

	// Use this for initialization

	MainMauPathGeneration MainMauPathGeneration;

	void Start () {

		MainMauPathGeneration = GameObject.Find ("GeneralScript").GetComponent<MainMauPathGeneration> ();

	}
	
	// Update is called once per frame
	void Update () {

		// The generator spawns the next tile when the camera is within 100 units of the newest
		// tile; it clears NextTile itself.
		if (Vector3.Distance (transform.position, MainMauPathGeneration.CurrentTile.transform.position) < 100) { //calculates the distance from the currenttile and the camera and when is enough time its announces the next tile change

			MainMauPathGeneration.NextTile = true;

		}
	
	}

}
