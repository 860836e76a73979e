using UnityEngine;

public class MainManuSounds : MonoBehaviour {

	// Use this for initialization

	public GameObject musicon; //gui ico
	public GameObject musicoff;//gui ico
	public GameObject soundon;//gui ico
	public GameObject soundoff;//gui ico

	void Start () {

		// 1 means on and 2 means off. Any other value, including 0 for a missing key, is reset to
		// on.
		if (PlayerPrefs.GetInt ("SoundsOn") != 1 && PlayerPrefs.GetInt ("SoundsOn") != 2) {	//when the first time the game starts it sets the onn and offs of the sound and the images are set accordingly

			PlayerPrefs.SetInt("SoundsOn",1);

		}

		if (PlayerPrefs.GetInt ("MusicOn") != 1 && PlayerPrefs.GetInt ("MusicOn") != 2) {

			PlayerPrefs.SetInt("MusicOn",1);

		}

	}
	
	// Update is called once per frame
	void Update () {

		// A value other than 1 or 2 leaves both icons unchanged.
		if (PlayerPrefs.GetInt ("MusicOn") == 1) { 	//shows the images accordingly to the stored in the player prefs key number

			musicon.SetActive (true);
			musicoff.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("MusicOn") == 2) {

			musicon.SetActive (false);
			musicoff.SetActive (true);

		}

		if (PlayerPrefs.GetInt ("SoundsOn") == 1) {

			soundon.SetActive (true);
			soundoff.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("SoundsOn") == 2) {

			soundon.SetActive (false);
			soundoff.SetActive (true);
			
		}


	}
}
