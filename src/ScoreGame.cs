using UnityEngine;
using System.Collections;

public class ScoreGame : MonoBehaviour {

	public GameObject GameControl;
	public GameObject DeadControl;
	public GameObject GX1;
	public GameObject GX2;
	
	public UILabel keylabel;
	
	//SaveMe btn
	public GameObject SaveMebtn;

	private GameObject SpinScene;
	private PlayerScript playerScript;

	//save me
	public bool SaveMe;
	public bool revived;

	//saveMebutton false
	public bool SaveMeButtonFalse;
	
	
	public int Score = 0;
	public int gems = 0;
	
	private float second = 1f;//second is 1 second
	private int PrevoiusSecondScore = 0;
	public int SecondScore = 0;

	private float X2second = 1f;//second is 1 second
	
	private float Scoresecond = 0.1f;//0.1 second
	
	public bool MultiplierBoost;//bool for check MultiplierBoosterPickup
	
	private bool SaveMeButton;
	
	public int MultiplierBooster;//add score 5 second score value.

	// UI labels for score & gems
	public UILabel Scorelable;
	public UILabel Gemslable;
	
	public UILabel Scorelbl;
	public UILabel Gemslbl;

	//multiplier2
	public bool multiplier2;
	private bool multiplierTimer;
	public int X2;
	public int X2sec;
	
	//SaveMe count
	public int keys;
	
	// Use this for initialization
	void Start () {
	
		Score = 0;
		gems = 0;
		
		// New players start with 5 keys; an existing count is left as is.
		if(!PlayerPrefs.HasKey("keys")){
    		PlayerPrefs.SetInt("keys", 5);
		}
		
		//SaveMe vars
		SaveMeButtonFalse = false;
		SaveMe = false;
		revived = false;

		playerScript = GameObject.FindGameObjectWithTag("archer").GetComponent<PlayerScript>();

		SpinScene = GameObject.FindGameObjectWithTag("Spinscene");
		
		MultiplierBooster = 1;//Secondscore sc = second score + 1(multiplier not buy)
		X2 = 1;
	}
	
	// Update is called once per frame
	void Update () {

		//back button close game to mainmanu page
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AdMob.showInterstitial();
			Application.LoadLevel("MainManu");
		}
		
		if(MultiplierBoost){
			// Booster forces X2 to 5, replacing any doubling in effect.
			MultiplierBooster = 5;
			X2 = MultiplierBooster;
			MultiplierBoost = false;
		}
		
		if(multiplier2)
		{
			// Doubling lasts until X2sec passes 10, about 11 seconds, then X2 is halved; integer
			// division means a doubled 5 (10) returns to 5. A pickup while doubled doubles no more.
			if(!multiplierTimer)
				X2 = X2 *2;
			multiplierTimer = true;
			X2second = Time.time + 1f;
			multiplier2 = false;
		}

		if(second <= Time.time)
		{
			second = Time.time + 1f;//second is 1 second
			// Points per second equal whole z units covered in the last second, times X2: 30 units
			// at X2 2 gives 60.
			SecondScore = (int)SpinScene.transform.position.z - PrevoiusSecondScore;
			
			SecondScore = SecondScore*X2;//normal score X2

			PrevoiusSecondScore = (int)SpinScene.transform.position.z;
		}

		//Score generation
		if(Scoresecond < Time.time && !playerScript.Die)
		{
			// SecondScore is added every 0.1 s, so a second adds about ten times the rate above.
			Scoresecond = Time.time + 0.1f;

			Score += SecondScore;
		}
		
		if(multiplierTimer && X2second <= Time.time)
		{
			X2sec = X2sec + 1;
			X2second = Time.time + 1f;//second is 1 second
		}
		if(X2sec > 10)
		{
			multiplierTimer = false;
			X2 = X2 / 2;
			X2sec = 0;
		}
		
		//update score in UI
		Scorelable.text = Score.ToString();
		Gemslbl.text = gems.ToString();
		
		Scorelbl.text = Score.ToString();
		Gemslable.text = gems.ToString();
		
		// The label shows last frame's key count because it is read after the label is set.
		keylabel.text = keys.ToString();
		keys = PlayerPrefs.GetInt("keys");

		//SaveMe game playerdie
		if(playerScript.Die && !SaveMeButtonFalse)
		{
			// A second after death the button appears for 4 seconds; without a revive in that time
			// the dead screen shows and time stops.
			StartCoroutine(SaveMeWait(1));
			
			if(SaveMeButton)
			{
				SaveMebtn.SetActive(true);//save me button active 
				StartCoroutine(SaveMeButtonTimer(4));
				revived = false;
			}
		}
		
		if(X2 == 1)
		{
			GX1.SetActive(true);
			GX2.SetActive(false);
		}
		
		if(X2 == 2)
		{
			GX1.SetActive(false);
			GX2.SetActive(true);
		}
	}

	IEnumerator SaveMeWait(float wait)
	{
		yield return new WaitForSeconds(wait);
		SaveMeButton = true;
	}
	
	//after 4 second SaveMe button gone and player accidents
	IEnumerator SaveMeButtonTimer(float wait)
	{
		yield return new WaitForSeconds(wait);
		if(!SaveMe && !revived)
		{
			SaveMeButtonFalse = true;
			SaveMebtn.SetActive(false);
			Time.timeScale = 0;
			GameControl.SetActive(false);
			DeadControl.SetActive(true);
			SaveMebtn.SetActive(false);
		}
	}
	
	// SaveMe function (revive player after gameover)
	public void SaveMeFunction(){
		
		//key value in prefs
		if(PlayerPrefs.GetInt("keys") > 0)
		{
			//saveme work actionn yesss
			Time.timeScale = 1;
			GameControl.SetActive(true);
			SaveMebtn.SetActive(false);
			DeadControl.SetActive(false);
			PlayerPrefs.SetInt("keys", (PlayerPrefs.GetInt("keys") - 1));
			
			//android phone backkey fails
			SaveMe = true;
			revived = true;
			SaveMeButton = false;
		}
		
		//key value is not exist
		else
		{
			//dont work with savemefunction;
			StartCoroutine(SaveMeButtonTimer(4));
			SaveMeButtonFalse = true;
			SaveMebtn.SetActive(false);
			Time.timeScale = 0;
			
			//android phone backkey false
			revived = false;
			
			GameControl.SetActive(false);
			DeadControl.SetActive(true);			
			SaveMebtn.SetActive(false);
		}
	}
}
