using UnityEngine;

public class TilesScript : MonoBehaviour {
	
	private GameObject camera;
	
	// Use this for initialization
	void Start () {
		camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
		// A tile more than 20 units behind the camera is destroyed after 2 seconds; Destroy is
		// called again every frame until then.
		if(gameObject.transform.position.z + 20 < camera.transform.position.z)
		{
			Destroy(gameObject, 2);
		}
	}
}
