/*
 * Controls one zombie. When it is near the archer it walks toward it. If the horse touches it, the
 * archer is killed, and if an arrow hits it, the zombie dies. Each frame it copies its speed from
 * the player script found by the "Spinscene" tag. The stop flag is shared by Update and
 * OnTriggerEnter: once either collision sets it, the walk and attack logic no longer runs. The
 * zombie is still removed once it falls far enough behind the archer.
 */
using UnityEngine;
using System.Collections;

public class ZombieScript : MonoBehaviour {
	

	private GameObject archer;
	private player playerScript;
	
	public int ZombieSpeed;
	public bool stop;
	
	
	public bool archerposition;
	
	private HorseScript objHorse;
	
	private AudioSource PlayerDeathSound;
	// Use this for initialization
	void Start () {
		
		stop=false;		
		
		archerposition=false;
		
		PlayerDeathSound = GameObject.FindGameObjectWithTag("AudioPlayerDeath").GetComponent<AudioSource>();
		
		playerScript=GameObject.FindGameObjectWithTag("Spinscene").GetComponent<player>();
		
		objHorse=GameObject.FindGameObjectWithTag("Horse").GetComponent<HorseScript>();
		
		archer=GameObject.FindGameObjectWithTag("archer");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(stop==false)
		{
		   ZombieSpeed=playerScript.speed;
		
		animation.CrossFade("walk1");		
           
		 
	 	  // Attacks are skipped while the horse is boosting. Otherwise, within 5 units the zombie
	 	  // faces the archer and steps toward it.
	 	  if(!objHorse.speedup)
	 	   if(Vector3.Distance(archer.transform.position ,transform.position) <5)
		   {
		        animation["attack2"].wrapMode=WrapMode.Once;
		   		animation.CrossFade("attack2");
				transform.LookAt(archer.transform);	
				transform.Translate(0,0,ZombieSpeed*Time.deltaTime);
		   }
		}
		
		 // The zombie is destroyed two seconds after it drops more than 20 units behind the archer
		 // on z. For example, a zombie at z 10 with the archer at 31 gives 30 < 31.
		 if(gameObject.transform.position.z+20 < archer.transform.position.z)
			   Destroy(gameObject,2);
		 
	}
	
	
	IEnumerator waitZombieFalldown(float wait)
	{
		 yield return new WaitForSeconds(wait);
		
		 transform.LookAt(archer.transform);
		 transform.Translate(0, 0,  ZombieSpeed*Time.deltaTime);
		 
		
		 animation["idlebreak"].wrapMode=WrapMode.Loop;
		 animation.Play("idlebreak");
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(stop==false)
		{
		 // A horse contact that is not during a boost kills the archer. The archer is unparented
		 // so it no longer rides the mount, and die2 is clamped at its last frame.
		 if(!objHorse.speedup)
		  if(col.gameObject.tag=="Horse")
		{
			stop=true;
			
			StartCoroutine(waitZombieFalldown(1.5f));
			
			archer.transform.parent=null;
			
			playerScript.ArcherDie=true;
			
			PlayerDeathSound.Play();
			
			archer.animation["die2"].wrapMode=WrapMode.ClampForever;
			archer.animation.Play("die2");
		}
		}
		
		// This branch runs even after stop is set. Removing the BoxCollider leaves the body
		// without that trigger while the die clip plays out before destruction at 1.7 seconds.
		if(col.gameObject.tag=="Arrow")
		{
			 stop=true;
			ZombieSpeed=0;
			 Destroy(gameObject.GetComponent<BoxCollider>());
			 
			 animation["die"].wrapMode=WrapMode.Once;
			 // Layer 1 together with StopAll makes die override walk, and speed 0.6 slows the
			 // clip.
			 animation["die"].layer=1;
			 animation["die"].speed=.6f;
			 animation.Play("die",PlayMode.StopAll);
			
			 
			 print("zombie");
		     Destroy(col.gameObject);				
		     Destroy(gameObject,1.7f);
		}
	}
	
}
