/*
 * Runs the player forward each frame while both dontmove and start are true, and a mouse press
 * while grounded adds an upward force. Any collision marks the player grounded. Landing on a
 * "movecollider" object parents the player to it and halts the run until the next press, which
 * detaches the player and jumps. Passing the z of the "TowerEnd" object, or entering the "Water"
 * trigger, sets gameOver, and OnGUI then draws seven image buttons that each load a level.
 */
using UnityEngine;

public class MovementPlayer : MonoBehaviour {
	public float				speed;
	public float				jumpSpeed;
	public bool					grounded;

	/// <summary>
	/// Replaced in Start by the object tagged "TowerEnd"; only its z position is read, as the
	/// finish line.
	/// </summary>
	public GameObject			TowerDistance;
	public GameObject			camera;
	private Animator			anim;

	public int					score;

	public Texture2D			play1;
	public Texture2D			play2;
	public Texture2D			play3;
	public Texture2D			play4;
	public Texture2D			play5;
	public Texture2D			play6;
	public Texture2D			play7;

	public bool					gameOver;
	public bool					firstJump = true;
	public bool					start = true;
	/// <summary>
	/// True while running freely; false while riding a "movecollider" object and waiting for a
	/// press.
	/// </summary>
	public bool					dontmove = true;
	
	void Start () {
		TowerDistance = GameObject.FindGameObjectWithTag("TowerEnd");
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Update()
	{
    	// Forward motion needs both flags: the "TileCollider" trigger clears start, and the next
    	// collision sets it again.
    	if(dontmove && start)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			anim.SetFloat("Speed", 1);

			if(Input.GetMouseButton(0) && grounded)
			{
				// Clearing grounded means a held button adds force only once until the next
				// collision resets it.
				rigidbody.AddForce(new Vector3(0, 400, 0), ForceMode.Acceleration);	
				grounded = false;
			}
		}
		 // Checked every frame whatever the other flags hold, so past the finish z it keeps
		 // stopping the run.
		 if (transform.position.z >= TowerDistance.transform.position.z) 
			{ 
				print("Level Completed");
				start = false; 
				gameOver = true; 
				grounded = false; 
				anim.SetFloat("Speed", 0);
			
			}

    	if(!dontmove && Input.GetMouseButton(0))
		{
			anim.SetFloat("Speed", 1);
			// Detaching first stops the player following the platform it was parented to.
			gameObject.transform.parent = null;
			if(grounded)
			{
				rigidbody.AddForce(new Vector3(0, 400, 0), ForceMode.Acceleration);	
				grounded = false;
			}
			// Setting dontmove hands control back to the forward-run branch on the next frame.
			dontmove = true;
		}		
	}
	
	void OnCollisionEnter(Collision hit)
	{
		// Any collision counts as ground, whatever was hit.
		grounded = true;
		start = true;
		// Detach and reset first so that only a "movecollider" hit leaves the player attached;
		// landing on a plain tile after a platform ends the ride.
		gameObject.transform.parent = null;
		dontmove = true;
		if(hit.gameObject.tag == "movecollider")
		{
			anim.SetFloat("Speed", 0);
			gameObject.transform.parent = hit.transform;
			dontmove = false;
		}
	}
	
	
	void OnTriggerEnter(Collider collider) {

		if (collider.transform.name == "Water") {  
			print("gameover"); 
			gameOver = true; 
			grounded = false; 
			// The camera is unparented so it no longer moves with its former parent.
			camera.transform.parent = null;
		} 

		if (collider.transform.name == "Item_Coin_A") {  
			score++;
			Destroy(collider.gameObject);
		} 

		if (collider.transform.name == "TileCollider")
		{
			start = false;
			anim.SetFloat("Speed", 0);
		}
	}

	void OnGUI () {
		
		// Buttons sit at 40% of screen width in rows stepping 10% of height. On 800x600, play1 is
		// at (320, 60) with size 120x60. gameOver is cleared before each load.
		if (gameOver) {	
			print("gameover");
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.1f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play1, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level1"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.2f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play2, "label")) {
				gameOver = false; 
				Application.LoadLevel ("Level2"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.3f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play3, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level3"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.4f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play4, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level4"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.5f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play5, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level5"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.6f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play6, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level6"); 
			}
			if(GUI.Button(new Rect(0.4f*Screen.width, 0.7f*Screen.height, 0.15f*Screen.width, 0.1f*Screen.height), play7, "label")) { 
				gameOver = false; 
				Application.LoadLevel ("Level7"); 
			}
		}
	}
}
