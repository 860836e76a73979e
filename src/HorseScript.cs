using UnityEngine;
using System.Collections;

public class HorseScript : MonoBehaviour {
	
	public bool Die;						// If the player dies and he isnt protected and there isnt a gem saveme the game is over
	player playerScript;					//The main script
	BoxCollider boxCollider;					
	public Collider[] neighbourcol;			// it stores the hurdles and zombies of the area so when a saveme is used it destorys all the hurdles and zombies around the archer
	public GameObject archer;
	public bool speedup;					// it identifies the gem if its acived and it triggers the reaction
	public bool Headstart;					// it identifies the gem if its acived and it triggers the reaction
	public bool magnet;						// it identifies the gem if its acived and it triggers the reaction
	bool magnettimer;						// starts the timer that disables the magnet gem
	int magnetpickups;						// counts the timers, so only the latest disables it
	ScoreGame ScoreGameScript;				// the score tha game has store the whole score anssigned to another object when clicked for main meny
	public Vector3 SpinSceneposition;	
	
	private AudioSource HorseRunningSound;
	private AudioSource PlayerDeathSound;
	public AudioClip SpeedSound;
	public AudioClip magnetsound;
	public AudioClip Multipliersound;

	// Use this for initialization
	void Start () {

		Die = false; 
		HorseRunningSound = GameObject.FindGameObjectWithTag("AudioHorseRunning").GetComponent<AudioSource>();
		PlayerDeathSound =  GameObject.FindGameObjectWithTag("AudioPlayerDeath").GetComponent<AudioSource>();
		boxCollider = gameObject.collider as BoxCollider;	//when the archer is on the horsey it change the collider so the horse s back portion doesnt kill the player if touched there
		playerScript = GameObject.Find ("spinScene").GetComponent<player>();
		ScoreGameScript = GameObject.Find ("General Script").GetComponent<ScoreGame> ();

	}
	
	// Update is called once per frame
	void Update () {

		if (!playerScript.grounded) {		//when not on the ground the sound of horse running is stoped 

			HorseRunningSound.Stop ();

			// While airborne the box is raised to y 3.8, then dropped back to 1.6 after a delay.
			boxCollider.center = new Vector3(0,3.8f,0);

			// Above speed 30 the delay is shorter, 0.8 s instead of 1.2 s. A new wait starts every
			// airborne frame, so 1.6 holds only after the last of them ends.
			if(playerScript.speed > 30){
				StartCoroutine( colliderWait (0.8f));		//sets the collider a little below the horse structure to prevent the instant magnet continue in case it was on 
			}else{
				StartCoroutine( colliderWait (1.2f));
			}

		}

		// As long as Headstart is set, speedup is forced back on every frame.
		if (Headstart) {				//Headstart gem activation

			speedup = true;

		}

		// WaitMagnet clears magnettimer first, so each pickup starts only one 10 s timer. A second
		// pickup extends it, because only the latest timer clears magnet.
		if (magnettimer) {				//Magnet gem activation

			StartCoroutine(WaitMagnet(10));

		}

		// Revive runs once, because SaveMe is consumed here. Without SaveMe, Die stays true.
		if (Die && ScoreGameScript.SaveMe) {	//SaveMe gem activation

			neighbourcol = Physics.OverlapSphere (archer.transform.position,40);	//takes overlap sphere with radius 40 around the archer position

			for (int i = 0 ; i < neighbourcol.Length ; i++){					//the loop destroys the hurdles and zombies

				// Only Hurdle and Zombie objects are deactivated, not destroyed; everything else
				// in the 40 unit sphere is left alone.
				if(neighbourcol[i].tag == "Hurdle"){			//playerhurdle

					neighbourcol[i].gameObject.SetActive(false);

				}else if(neighbourcol[i].tag == "Zombie"){		//player zombie , etc...

					neighbourcol[i].gameObject.SetActive(false);

				}

			}

			// This returns the rider to the position stored at the moment of death.
			playerScript.transform.position = SpinSceneposition;

			playerScript.ArcherDie = false;	//purpose is for the dieTime in the script player to activate and set the horse no sprit logo component
			playerScript.enableHorse = false;
			Die = false;
			ScoreGameScript.SaveMe = false;

		}

		if (Die) {	//when player dies the horse running sound is stoped

			HorseRunningSound.Stop ();

		}

	}


	IEnumerator colliderWait(float wait) {	//collider above becomes antoher value to prevent magnet continue bug

		yield return new WaitForSeconds (wait);

		boxCollider.center = new Vector3(0,1.6f,0);

	}



	IEnumerator WaitMagnet(float wait) {	//magnet gem activation timer

		magnettimer = false;
		int pickup = ++magnetpickups;

		yield return new WaitForSeconds (wait);

		if (pickup == magnetpickups)
			magnet = false;

	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag == "StraightTile" || col.gameObject.tag == "CrossRoad" || col.gameObject.tag == "CorridorPiece") { //when the character is on the ground the horse running sound starts

			if(!HorseRunningSound.isPlaying){

				HorseRunningSound.Play();

			}

			// Only landing on a tile sets grounded back to true; Update stops the running sound
			// whenever it is false.
			playerScript.grounded = true;	//the lanes translation are now possible

		}

	}

	void OnTriggerEnter(Collider coll){			//hurdle death triggers

		// With speedup or speedupRelaxation on, hurdles and zombies are ignored. The pickups below
		// are still collected.
		if (!speedup && !playerScript.speedupRelaxation) {	//Speedup and speedupRelaxation gem problem solution

			if (coll.gameObject.tag == "Hurdle") {	//it finds the sphere collider trigger of the spinscene ant the hurdles collider


				// Only the first hurdle hit plays the sound and stores the revive position, so
				// later overlapping hurdles cannot overwrite it.
				if(!Die){

					PlayerDeathSound.Play();
					SpinSceneposition = playerScript.transform.position;

				}

				Die = true;


				// The archer is detached so it stays where it fell, and ClampForever holds the
				// last frame of die2.
				archer.transform.parent = null;
				archer.animation ["die2"].wrapMode = WrapMode.ClampForever;
				archer.animation.Play ("die2");

			}

			if (coll.gameObject.tag == "Zombie") {


				if(!Die)
					SpinSceneposition = playerScript.transform.position;

				Die = true;

			}

		}


		if (coll.gameObject.tag == "Magnet") {		//the magnet gem stays active for 10 seconds

			audio.PlayOneShot(magnetsound);

			magnettimer = true;
			magnet = true;
			// Destroying the gem stops it from triggering again.
			Destroy(coll.gameObject);	//coll is the gem it destroys it

		}

		if (coll.gameObject.tag == "SaveMe") {		//the SaveMe gem adds one key

			audio.PlayOneShot(magnetsound);

			// GetInt returns 0 for a missing key, so the first pickup stores 1.
			PlayerPrefs.SetInt("keys",PlayerPrefs.GetInt("keys") + 1);		//it uses the PlayerPrefs that have the keys number and it add one point 
			Destroy(coll.gameObject);

		}

		if (coll.gameObject.tag == "Speedup") {		//while speedup is on the hurdles and zombies dont kill the player

			audio.PlayOneShot(SpeedSound);

			speedup = true;
			Destroy(coll.gameObject);

		}

		if (coll.gameObject.tag == "Multiplier") {	//score multiplier

			audio.PlayOneShot(Multipliersound);

			ScoreGameScript.multiplier2 = true;
			Destroy(coll.gameObject);

		}

	}
}
