/*
 * Holds the button handlers for the menu, pause and settings screens. Most handlers show an
 * interstitial ad first. Pause and Resume switch Time.timeScale and the visibility of the control
 * and pause panels. The music and sound toggles swap their paired buttons and store 2 for on or 1
 * for off in PlayerPrefs. OnClick is a separate dispatcher that chooses its action by the name of
 * this object.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
	public GameObject GameControl;
	public GameObject PauseButton;


	public GameObject musicon;
	public GameObject musicoff;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject saveme;
	public GameObject loading;


	// Use this for initialization
	void Start () {

				// Placement is set before the ad system is started.
				AdMob.SetLayoutPosition (Gravity.CENTER_HORIZONTAL);
				AdMob.SetBannerPosition ((Gravity.CENTER_HORIZONTAL));
				AdMob.startAdMob ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Play()
	{


		// The loading panel is shown first so it stays visible while the scene loads in the
		// background.
		loading.SetActive (true);
		Application.LoadLevelAsync ("ArcharRun");


	}
	public void Share()
	{

		}
	

	public void pause()
	{
		AdMob.showInterstitial ();


			// Stops all movement scaled by Time.deltaTime. The value is global and persists across
			// scene loads, so Replay and Resume set it back to 1.
			Time.timeScale = 0;
			GameControl.SetActive (false);
			PauseButton.SetActive (true);
			saveme.SetActive (false);


	}
	
	public void Manu()
	{


		AdMob.showInterstitial ();

		// Loads the scene whose build index is one below the current scene.
		Application.LoadLevel (Application.loadedLevel-1);
	}
	public void Replay()
	{


		AdMob.showInterstitial ();
		Time.timeScale = 1;

		Application.LoadLevel ("ArcharRun");


	}
	
	
	
		public void Resume()
		{


		AdMob.showInterstitial ();
		Time.timeScale = 1;
		GameControl.SetActive (true);
		PauseButton.SetActive (false);



	}
	public void MoreGames()
	{

				
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		
	}

	public void MusicOn()
	{

		AdMob.showInterstitial ();

		musicon.SetActive (false);
		musicoff.SetActive (true);

		// Stores 2 here, and MusicOff stores 1 under the same key.
		PlayerPrefs.SetInt ("MusicOn", 2);
	}
	public void MusicOff()
	{

		AdMob.showInterstitial ();
		musicon.SetActive (true);
		musicoff.SetActive (false);

		PlayerPrefs.SetInt ("MusicOn", 1);
	}
	public void SoundOn()
	{

		AdMob.showInterstitial ();

		soundon.SetActive (false);
		soundoff.SetActive (true);




		
		// SoundOn stores 2 here, and SoundOff stores 1.
		PlayerPrefs.SetInt ("SoundsOn", 2);
	}
	public void SoundOff()
	{

		AdMob.showInterstitial ();
		soundon.SetActive (true);
		soundoff.SetActive (false);


		PlayerPrefs.SetInt ("SoundsOn", 1);

		
	}



		public void No()
		{


		AdMob.showInterstitial ();
		// Reloads the current scene from its start.
		Application.LoadLevel (Application.loadedLevel);
	
	
	
	}
	public void Yes()
	{
		AdMob.showInterstitial ();
		Application.Quit();
	
	
	
	}
	
	public void RateUs()
	{






				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gameone");
		
		
	}



	/// <summary>
	/// Uses the Sound key with values 1 and 0, which is separate from the SoundsOn key above.
	/// </summary>
	void OnClick()
	{
		
		if (gameObject.name == "SoundOff") {
			
			PlayerPrefs.SetInt ("Sound", 1);
		}
		if (gameObject.name == "SoundOn") {
			
			PlayerPrefs.SetInt ("Sound", 0);
		}
		
		
		
		if (gameObject.name == "Yes") {
			
			Application.Quit ();
			
			
		}
		
		if (gameObject.name == "No") {
			
			Application.LoadLevel (Application.loadedLevel);
			
		}
		if (gameObject.name == "RateUs") {
			
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gametwo");
		}
		if (gameObject.name == "Share") {
			
		}
		if (gameObject.name == "MoreGame") {
			
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
			
		}
		
		
		
		
		
		
		
		
		
		
		
		if (gameObject.name == "Shop") {
			
			
			
			
		}
		
			}
}
