/*
 * Implements an endless-run controller. Each frame it reads a one-finger swipe to pick the
 * archer's animation state and target lane, slides this object between lanes and moves it forward
 * at speed. The archer is parented here on the first Update, so it follows both translations. The
 * base speed climbs by one every few seconds up to 40, and a boost flagged on the archer's
 * PlayerScript sets it to 70 for a timed period. Coroutines re-arm the boost, relaxation and arrow
 * flags, and ArrowFunction is the public entry for firing.
 */
using UnityEngine;
using System.Collections;


public class player : MonoBehaviour {
	
	public Vector2 fp; // first finger position
	public Vector2 lp; // last finger position
	
	public Quaternion targetRotation; 
	public RaycastHit hit;
	
	
	public bool ArcherDie; 
	public bool dontMove;
	private float center;
	
	BoxCollider boxCollider;
	
	enum playerstate{run,jump,rightTurn,leftTurn};
	
	public Transform archer;
	
	string horseAnimation;
	string archerAnimation;
	
	public bool shoot;
	public int speed;
	
	public bool speedupRelaxation;
	
	/// <summary>
	/// Base forward speed outside a boost. Update copies it into speed and raises it over time.
	/// </summary>
	public int PrevoiusSpeedHorse;
	public int SpeedLeftRight;
	
	float ArcherAnimRunSpeed=1.5f;
	
	private playerstate state;
	
	/// <summary>
	/// Target lane: -1 is left, 0 is centre and 1 is right.
	/// </summary>
	public int movement;
	
	/// <summary>
	/// Offset of each side lane from the start x. It is also the x the object snaps to at a side.
	/// </summary>
	public float movementposition;
	
	
	/// <summary>
	/// Seconds between base-speed increments. It grows by one per increment while speed exceeds 25.
	/// </summary>
	int incremental=4;
	/// <summary>
	/// Time.time at which the next speed increment is due.
	/// </summary>
	float second=1f;
	
	
    private	 float positionLeftlock;
	private float positionRightlock;
	
	public GameObject RightHand;
	
	public GameObject Arrow;
	
	
	private PlayerScript Objplayer;
	
	public AudioClip arrow;
	
	/// <summary>
	/// True when an arrow may be fired. It is cleared for 0.8 seconds after each shot.
	/// </summary>
	public bool arrowtimer=true;
	
	/// <summary>
	/// Lets only one WaitSpeedup coroutine start per boost.
	/// </summary>
	bool speeduptimer=true;
	
	/// <summary>
	/// Lets jump() run once per jump clip.
	/// </summary>
	public bool jumpvelocity=true;
	
	public bool enableHorse;
	
	 public AudioClip Horsejumpsound;
	
	public bool grounded=true;
	
	void Start () {
		boxCollider = archer.collider as BoxCollider;
		
		speedupRelaxation=false;
		
		
		ArcherDie=false;
		
		
		Objplayer=archer.GetComponent<PlayerScript>();
		
		
		movement=0;
		
		// Lane bounds come from the starting x. For example, x 0 with movementposition 3 gives
		// bounds of -3 and 3.
		positionLeftlock=archer.transform.position.x-movementposition;
		
		positionRightlock=archer.transform.position.x+movementposition;
		
		
		archer.animation.wrapMode=WrapMode.Loop;
		// die2 on layer 4 outranks the strafe clips on layer 1 and jump on layer 2, so the death
		// pose overrides them.
		archer.animation["die2"].layer=4;
		archer.animation["die2"].speed=.4f;
		
		archer.animation["run"].speed = ArcherAnimRunSpeed;
		
		archer.animation["jump"].wrapMode=WrapMode.Once;
		archer.animation["jump"].layer=2;
		archer.animation["jump"].speed=.4f;
		
		archer.animation["strafeR"].wrapMode=WrapMode.Once;
		archer.animation["strafeR"].layer=1;
		archer.animation["strafeR"].speed=2;
		
		archer.animation["strafeL"].wrapMode=WrapMode.Once;
		archer.animation["strafeL"].layer=1;
		archer.animation["strafeL"].speed=2;
	}
	
	void Update()
	{
		// Input and lane movement stop after death, but the forward translation below still runs.
		if (!Objplayer.Die && !ArcherDie)
		{
		switch(state)
		{
		case playerstate.run:
			archerAnimation="run";
			break;
			
		case playerstate.jump:
			archerAnimation="jump";
			break;
			
		case playerstate.rightTurn:
			archerAnimation="strafeR";
			break;
			
		case playerstate.leftTurn:
			archerAnimation="strafeL";
			break;
		}

		
		
		// With no touch the state reverts to run, so a swipe's state lasts only the frame its
		// touch ends. The Once-wrapped jump and strafe clips on higher layers finish over the run.
		if (Input.touchCount == 0) 
		{
			state=playerstate.run;
			
			
		}
		else
		{
			Touch touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Began){
				fp = touch.position;
				lp = touch.position;
			}
			if (touch.phase == TouchPhase.Moved){ 
				lp = touch.position;
			}
			
			if (touch.phase == TouchPhase.Ended)
			{
				// Swipes must travel 80 pixels, and the upward swipe is checked first. For
				// example, moving from (100,100) to (300,200) is a jump because y rose by 100.
				if(fp.y - lp.y < -80)
				{
					if (Objplayer.speedup==false) 
					state=playerstate.jump;
				}
				
				else if(fp.x - lp.x > 80) 
				{
					state=playerstate.leftTurn;
					// From the right lane a left swipe returns to centre; from any other lane it
					// targets the left lane.
					if(movement>0)
						movement=0;
					else
						movement=-1;
					
					dontMove=false;
				}
				
				else if (fp.x - lp.x < -80)
				{
					state=playerstate.rightTurn;
					
					if(movement<0)
						movement=0;
					else
						movement=1;
					
					dontMove=false;
				}
				
				
			}
			
			
			
		}
		
		// On the first frame the archer is parented and its clip starts outright; later frames
		// cross-fade.
		if(!enableHorse)
		{
			archer.parent=transform;
			
			archer.animation.Play(archerAnimation,PlayMode.StopAll);
			enableHorse=true;
							
		}
		else
		{
		archer.animation.CrossFade(archerAnimation);
			
		// jump() fires once when the jump clip starts. It is re-armed only after the clip stops.
		if(archer.animation.IsPlaying("jump")&&  jumpvelocity)
		{ 		
			jump();
			jumpvelocity=false;
		}
			
		if(!archer.animation.IsPlaying("jump"))
			jumpvelocity=true;
			
		}
		
		        // Within 0.4 of zero the x snaps to 0 and locks. Otherwise the object slides
		        // toward zero.
		        if (movement == 0) {
            if (transform.position.x < .4f)
                if (transform.position.x > -.4f) {
                    dontMove = true;
                    Vector3 tempPosition = transform.position;
                    tempPosition.x = 0;
                    transform.position = tempPosition;
                }

            if (transform.position.x > 0 && dontMove==false) {
                transform.Translate(-SpeedLeftRight * Time.deltaTime, 0, 0);
            }

            if (transform.position.x < 0 && dontMove==false) {
                transform.Translate(SpeedLeftRight * Time.deltaTime, 0, 0);
            }
        }

        /////////////////////////////Movement Right/////////////////////////////////////////////////
        if (movement == 1) {
            // Past 2.8 the x snaps to movementposition and locks. Before that it slides right
            // within the bound.
            if (transform.position.x > 2.8) {
                dontMove = true;
                Vector3 tempPosition = transform.position;
                tempPosition.x = movementposition;
                transform.position = tempPosition;
            }
				
            if (transform.position.x <= positionRightlock && dontMove==false) {
                transform.Translate(SpeedLeftRight * Time.deltaTime, 0, 0);
            }

        }

        /////////////////////////////////Movement Left/////////////////////////////////////////////////////

        if (movement == -1) {
            if (transform.position.x < -2.8) {
                dontMove = true;
                Vector3 tempPosition = transform.position;
                tempPosition.x = -movementposition;
                transform.position = tempPosition;
            }

            if (transform.position.x >= positionLeftlock && dontMove==false) {
                transform.Translate(-SpeedLeftRight * Time.deltaTime, 0, 0);
            }
        }
		}//endnot die
		
		// Forward motion along local z runs every frame.
		transform.Translate(0, 0, speed * Time.deltaTime);
		
		if(Objplayer.speedup)
		{	 
			speed=70;
			
			
			
			archer.animation["run"].speed=2f;	
			
			// A boost with Headstart lasts 10 seconds, otherwise 7, timed from its first frame.
			if(speeduptimer)
			{
				speeduptimer=false;
				if(Objplayer.Headstart)
					StartCoroutine(WaitSpeedup(10f));	
				else
					StartCoroutine(WaitSpeedup(7f));	
			}
		}
		else
		{
			// Outside a boost the base speed is raised while below 40. For example, at 26 with
			// incremental 4, the base becomes 27, the next step is due in 4 seconds, and
			// incremental becomes 5.
			speed=PrevoiusSpeedHorse;
			
			if(second<=Time.time && speed<40)
			{
					PrevoiusSpeedHorse++;
				   second = Time.time + incremental;
					
				  if(speed>25)
				  {
				   incremental++;
				  archer.animation["run"].speed = ArcherAnimRunSpeed+.2f;
				  }
			}
			
		}
		
		if(speedupRelaxation)
			StartCoroutine(WaitspeedupRelaxation(2f));
		
			
	}
	
	
	/// <summary>
	/// Re-enables the archer's collider after the wait and clears the flag that WaitSpeedup set.
	/// </summary>
	IEnumerator WaitspeedupRelaxation(float wait)
	{
		yield return new WaitForSeconds(wait);
		archer.collider.enabled=true; 
		speedupRelaxation=false;
		
	}
	
	
	void jump()
	{
	
		// Moves the archer's box centre up to 4 while jumping. The sound is skipped during a
		// boost.
		boxCollider.center=new Vector3(0,4,0);
		
		if(Objplayer.speedup==false)
		audio.PlayOneShot(Horsejumpsound);
		
		
		if(grounded)
		{
			grounded=false;
			archer.gameObject.rigidbody.velocity=new Vector3(0,6,0);
		}
		
	}
	
	IEnumerator ArrowWait()
	{
		
		// The arrow appears at the right hand 0.3 seconds after the shot sound.
		yield	return new WaitForSeconds(0.3f);	
		
		Instantiate(Arrow,RightHand.transform.position,RightHand.transform.rotation);
	}
	
	IEnumerator WaitArrowTimer(float timer)
	{
		yield	return new WaitForSeconds(timer);	
		arrowtimer=true;
		
	}
	
	IEnumerator WaitSpeedup(float timer)
	{
		// After the wait it ends the boost by re-arming the timer, starting relaxation, and
		// clearing speedup and Headstart on PlayerScript.
		yield	return new WaitForSeconds(timer);	
		speeduptimer=true;
		speedupRelaxation=true;
		Objplayer.speedup=false;
		Objplayer.Headstart=false;
	}
	
	public void ArrowFunction()
	{
		// Firing needs no active boost and an expired 0.8 second cooldown.
		if(Objplayer.speedup==false)
		{
			
		
		
		if(arrowtimer)
		{
		audio.PlayOneShot(arrow);
							
		StartCoroutine(ArrowWait());
			
		StartCoroutine(WaitArrowTimer(.8f));
		
			arrowtimer=false;
		}
		}
		
	}
	
}
