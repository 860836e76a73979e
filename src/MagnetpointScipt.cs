using UnityEngine;

public class MagnetpointScipt : MonoBehaviour {

	public AudioClip coinsound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reacts only to objects tagged BlueGem, and only by printing a message.
	/// </summary>
	void OnTriggerEnter(Collider col){ 	//the magnet gem point triggers

		if (col.gameObject.tag == "BlueGem") {

			print ("helllo");
		}

	}

}
