using UnityEngine;

public class TilesCreates : MonoBehaviour {
	
	private PathGeneration ObjPathGeneration;
	
	// Use this for initialization
	void Start () {
		
		ObjPathGeneration = GameObject.Find("General Script").GetComponent<PathGeneration>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// While the watched object is within 100 units of the newest tile, a new tile is requested
		// every frame, keeping the track built ahead.
		if(Vector3.Distance(transform.position, ObjPathGeneration.CurrentTile.transform.position) < 100)
		{
			ObjPathGeneration.NextTile = true;
		}
		
	}
}
