using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour {
	player playerScript;
	BoxCollider boxCollider;
	
	public bool Die;
	public Collider[] neighbourcol;
	
	public bool speedup;
	
	/// <summary>
	/// While set, Update keeps speedup on, and speedup blocks hurdle deaths.
	/// </summary>
	public bool Headstart;//headstart for Horse

	public bool magnet;
	private bool magnettimer;
	private int magnetpickups;

	ScoreGame ScoreGameScript;
	
	public Vector3 SpinSceneposition;
	
	private AudioSource PlayerDeathSound;
	public AudioClip SpeedSound;
	public AudioClip magnetsound;
	public AudioClip Multipliersound;
	// Use this for initialization
	void Start () {
		Die = false;
		PlayerDeathSound = GameObject.FindGameObjectWithTag("AudioPlayerDeath").GetComponent<AudioSource>();
		
		boxCollider = gameObject.collider as BoxCollider;
		
		playerScript = GameObject.Find("spinScene").GetComponent<player>();
		
		ScoreGameScript = GameObject.Find("General Script").GetComponent<ScoreGame>();
	}
	
	// Update is called once per frame
	void Update () {
		
		//when jumping
		if(!playerScript.grounded)
		{
			//collider change when player jump
			if(playerScript.speed > 30)
			{
				// Each frame off the ground starts another coroutine, so many resets of the
				// collider centre are queued while airborne.
				StartCoroutine(colliderWait(0.8f));
			}
			else
			{
				StartCoroutine(colliderWait(1.2f));
			}
			
		}

		if(Headstart)
		{
			speedup = true;
		}

		if(magnettimer)
		{
			StartCoroutine(WaitMagnet(10));
		}

		//when player dies (SaveMe page)
		if(Die && ScoreGameScript.SaveMe)
		{
			neighbourcol = Physics.OverlapSphere(transform.position, 40);
			
			//deactivated all the objects before this Die time
			for( int i = 0; i < neighbourcol.Length; i++ )
			{
				if(neighbourcol[i].tag == "Hurdle")
				{
					neighbourcol[i].gameObject.SetActive(false);
				}
				else if(neighbourcol[i].tag == "Zombie")
				{
					neighbourcol[i].gameObject.SetActive(false);
				}
			}
			
			//save point for player
			playerScript.transform.position = SpinSceneposition;
			playerScript.ArcherDie = false;
			playerScript.enableHorse = false;
			Die = false;
			ScoreGameScript.SaveMe = false;
		}
		//if already spined game then this variable 'Die' still be true
		//so player is always dying. to make player playable we need to turnoff the condition
		//hence I add ScoreGameScript.SaveMe = false; because scriptname.saveme is never false
	}
	
	IEnumerator colliderWait(float wait)
	{
		yield return new WaitForSeconds(wait);
		boxCollider.center = new Vector3(0, 0.89f, 0);
	}

	IEnumerator WaitMagnet(float wait)
	{
		magnettimer = false;
		int pickup = ++magnetpickups;
		yield return new WaitForSeconds(wait);
		if(pickup == magnetpickups)
			magnet = false;
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "StraightTile" || col.gameObject.tag == "CrossRoad" || col.gameObject.tag == "CorridorPiece")
		{
			playerScript.grounded = true;
		}
		
		if(!speedup && !playerScript.speedupRelaxation && col.gameObject.tag == "Hurdle")
		{
			// Only the first hit plays the sound and records the revive point; later hits keep it.
			if(!Die)
			{
				PlayerDeathSound.Play();
				SpinSceneposition = playerScript.transform.position;
			}
			Die = true;
			transform.parent = null;
			animation["die2"].wrapMode = WrapMode.ClampForever;
			animation.Play("die2");
		}
	}
	
	void OnTriggerEnter(Collider coll){
		
		if(!speedup && !playerScript.speedupRelaxation && coll.gameObject.tag == "Hurdle")
		{
			if(!Die)
			{
				PlayerDeathSound.Play();
				SpinSceneposition = playerScript.transform.position;
			}
			Die = true;
			transform.parent = null;
			animation["die2"].wrapMode = WrapMode.ClampForever;
			animation.Play("die2");
		}
		
		//Magnet pickup collection
		if(coll.gameObject.tag == "Magnet")
		{
			audio.PlayOneShot(magnetsound);//play sound
			magnettimer = true;
			magnet = true;
			Destroy(coll.gameObject);
		}

		//SaveMe pickup collection
		if(coll.gameObject.tag == "SaveMe")
		{
			audio.PlayOneShot(magnetsound);//play sound(here same sound)
			
			// A missing keys entry reads as 0, so the first pickup gives 1.
			PlayerPrefs.SetInt("keys", PlayerPrefs.GetInt("keys") + 1);
			
			Destroy(coll.gameObject);
		}
		//Speedup pickup collection
		if(coll.gameObject.tag == "Speedup")
		{
			audio.PlayOneShot(SpeedSound);//play sound
			
			speedup = true;
			// Turning off this collider means no collisions or triggers reach this script until
			// something re-enables it.
			gameObject.collider.enabled = false;
			Destroy(coll.gameObject);
		}
		if(coll.gameObject.tag == "Multiplier")
		{
			audio.PlayOneShot(Multipliersound);//play sound
			
			ScoreGameScript.multiplier2 = true;
			Destroy(coll.gameObject);
		}
		
	}
}
