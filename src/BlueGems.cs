/*
 * Drives a collectible gem relative to the archer. Near the archer it spins, and while the magnet
 * power-up is on it is pulled toward the magnet point. Touching the Magnetpoint trigger plays the
 * coin sound, adds one gem to the score and switches the gem to flying toward the CoinMove object.
 * Both pull speeds follow the player's current speed.
 */
using UnityEngine;
public class BlueGems : MonoBehaviour {
	GameObject archer;
	GameObject Magnetpoint;
	
	GameObject CoinMove;
	public bool Startmoving;
	public bool magnet;
	PlayerScript Objplayer;
	ScoreGame ScoreGameScript;

	
	player Player;
	public bool nearArcher;

	public AudioClip coinsound;
	AudioSource coinAudio;
	// Use this for initialization
	void Start () {
		nearArcher =false;
		magnet = true;
		Player = GameObject.FindGameObjectWithTag ("Spinscene").GetComponent <player>();

		coinAudio = GameObject.FindGameObjectWithTag ("audiocoin").GetComponent <AudioSource>();



		Startmoving = false;
		Objplayer = GameObject.FindGameObjectWithTag ("archer").GetComponent <PlayerScript>();
		Magnetpoint = GameObject.FindGameObjectWithTag  ("Magnetpoint");
		CoinMove = GameObject.FindGameObjectWithTag  ("CoinMove");
		archer = GameObject.FindGameObjectWithTag ("archer");
		ScoreGameScript = GameObject.FindGameObjectWithTag ("GeneralScript").GetComponent <ScoreGame>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// && binds tighter than ||, so this holds when the distance is under 25 or between 35 and
		// 40. For example, 37 spins and pulls, but 30 does neither.
		if ((Vector3.Distance (transform.position, archer.transform.position) < 25) || (Vector3.Distance (transform.position, archer.transform.position) < 40)&& (Vector3.Distance (transform.position, archer.transform.position)> 35)) {
			
			transform.Rotate(Vector3.up*Time.deltaTime *200);
			// The local flag is cleared on collection, so a collected gem stops being pulled.
			if(Objplayer.magnet && magnet)
			{
				transform.position = Vector3.MoveTowards (transform.position, Magnetpoint.transform.position, (Player.speed + 10)* Time.deltaTime);
				
				
			}
			
			
		}
		
		
		
		
		
		// Between 30 and 35 units the gem spins the opposite way at 250 degrees per second.
		if ((Vector3.Distance (transform.position, archer.transform.position) < 35)&& (Vector3.Distance (transform.position, archer.transform.position) > 30)) {
			
			
			transform.Rotate(Vector3.down*Time.deltaTime *250);
		}
		
		
		// Within 5 units the gem is removed 0.3 seconds later, even if it was never collected.
		if (Vector3.Distance (transform.position, archer.transform.position) < 5) {
			nearArcher=true;
			Destroy(gameObject,0.3f);
		}
		
		
		if (Startmoving) {
			
			// Moves 5 units per second faster than the magnet pull.
			transform.position = Vector3.MoveTowards (transform.position, CoinMove.transform.position, (Player.speed + 15)  * Time.deltaTime);
			
		}
		
		
	}
	void OnTriggerEnter (Collider col){
		
		if(col.gameObject.tag == "Magnetpoint")
		{
			
			
			coinAudio.Play();
			
			
			ScoreGameScript.gems +=1;
			magnet = false;
			Startmoving = true;
			
			
			
			// The one-second delay leaves time for the flight toward CoinMove.
			Destroy(gameObject,1);
			
			
		}
	}
}
