using UnityEngine;

public class QuitScript : MonoBehaviour {
	
	public GameObject ui;
	public GameObject loading;
	public GameObject quitUI;
	
	// Use this for initialization
	void Start () {
		
		loading.SetActive(false);
		// Resets timescale because pause and death screens set it to 0, and it carries over into a
		// newly loaded scene.
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//press back to escape game..
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Back key shows an interstitial and swaps the main UI for the quit dialog.
			AdMob.showInterstitial();
			ui.SetActive(false);
			quitUI.SetActive(true);
		}
	}
}
