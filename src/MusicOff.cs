using UnityEngine;

public class MusicOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// MusicOn 1 enables and 2 disables; any other value, including an unset key read as 0,
		// leaves the source unchanged.
		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			gameObject.GetComponent<AudioSource>().enabled = true;
			}
		if (PlayerPrefs.GetInt ("MusicOn") == 2) {
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
	
	}
}
