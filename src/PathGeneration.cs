/*
 * Builds an endless track of tile prefabs, each placed along z relative to CurrentTile, which
 * always holds the newest tile. Start lays Straight[0] and then StraightFirstTile more copies of
 * it. After that, each frame that NextTile is set (TilesCreates sets it), Update appends one
 * random segment and clears the flag. A segment is a straight hurdle tile plus Straight[11], a
 * corridor piece, or a crossroad. Four coroutine timers raise generate flags after fixed delays,
 * and the next fitting tile spawns that pickup and re-arms its timer.
 */
using UnityEngine;
using System.Collections;

public class PathGeneration : MonoBehaviour {
	public GameObject CurrentTile;
	public GameObject StraightTile;
	/// <summary>
	/// Straight[0] is the plain opening tile and Straight[11] the fixed follow-up tile, so the
	/// array needs at least twelve entries.
	/// </summary>
	public GameObject[] Straight;
	public GameObject[] Corridor;
	public GameObject CrossRoad;
	public GameObject CorridorPiece;

	public GameObject GemsStraightTile;
	public GameObject GemsCorridortTile;

	private GameObject	TileClone;
	private int zombieGenerateYesNo;
	private GameObject	ZombieClone;
	private GameObject	GemsCorridortTileClone;
	public GameObject Magnet;

	private player playerScript;

	public GameObject SaveMe;
	public GameObject Speedup;

	public GameObject Multiplier;

	//position value for next tile create?
	public Vector3 NextTilePosition;
	//bool value to check next tile
	public bool NextTile;
	private int number;
	/// <summary>
	/// Number of extra straight tiles laid in Start after the first one.
	/// </summary>
	public int StraightFirstTile;

	/// <summary>
	/// Offset to the next tile is half the previous tile's length from PreviousTilePositionZ plus
	/// half the new tile's. Example: a straight tile after a crossroad is 16.07004/2 + 14.14999 =
	/// 22.18501.
	/// </summary>
	public float Zposition;
	
	/// <summary>
	/// Each pickup has a generate/Timer pair. Timer true means a countdown must start, its
	/// coroutine clears Timer at once and sets generate after the delay, and spawning the pickup
	/// sets Timer again.
	/// </summary>
	private bool SaveMegenerate;
	private bool SaveMeTimer;
	private bool magnetgenerate;
	private bool magnetTimer;

	private bool MultiplierTimer;
	private bool Speedupgenerate;
	private bool Multipliergenerate;

	private bool speedupTimer;
	
	// Use this for initialization
	void Start () {
		magnetgenerate = false;
		// Timers start true so every countdown begins on the first Update.
		magnetTimer = true;
		
		SaveMegenerate = false;
		SaveMeTimer = true;
		
		Speedupgenerate = false;
		speedupTimer = true;
		
		Multipliergenerate = false;
		MultiplierTimer = true;
		
		//first tile
		NextTile = false;
		CurrentTile = StraightTile;

		// One full straight length, so each opening tile sits end to end with the last.
		NextTilePosition = new Vector3(0, 0, 28.29998f);
		
		playerScript = GameObject.FindGameObjectWithTag("Spinscene").GetComponent<player>();
		
		//create first tile
		TileClone = (GameObject)Instantiate(Straight[0], CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
		CurrentTile = TileClone;
		
		//create further straight tiles
		for ( int i = 1; i <= StraightFirstTile; i++)
		{
			TileClone = (GameObject)Instantiate(Straight[0], CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
            
			// Random.Range(0, 3) yields 0, 1 or 2, so this is a one-in-three chance, not a fixed
			// rhythm. The gems go on CurrentTile, which here is still the tile before the new one.
			if(RandomNumberGeneration(3) == 1)//every 3rd tile have gems
			{
				Instantiate(GemsStraightTile, CurrentTile.transform.position + GemsPositionGeneration(), CurrentTile.transform.rotation);
			}
			
			CurrentTile = TileClone;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Random.Range(1, 19) gives 1 to 18. Values 1 to 7 give a straight segment, 8 to 14 a
		// corridor and 15 to 18 a crossroad, so the odds are 7, 7 and 4 in 18. Each branch clears
		// NextTile, so each request yields one segment.
		if(NextTile)
		{
			
			//random number generate. tile pattern based on random number
			number = Random.Range(1, 19);
			
			//low number than straight tile is created
			if(number < 8)
			{
				//distance between two tile
				Zposition = PreviousTilePositionZ()/2 + 14.14999f;
				
				//set position for tile generation
				NextTilePosition = new Vector3(0, 0, Zposition);
				
				//straight hurdle tile generate
				TileClone = (GameObject)Instantiate(StraightHurdleTileGeneration(), CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
				
				CurrentTile = TileClone;
				
				// Placed a fixed 28.29998 after the hurdle tile, so the hurdle tile is spaced as
				// one straight length.
				TileClone = (GameObject)Instantiate(Straight[11], CurrentTile.transform.position + new Vector3(0, 0, 28.29998f), CurrentTile.transform.rotation);
            
				CurrentTile = TileClone;
				
				if(RandomNumberGeneration(3) == 1)//every 3rd tile have gems
				{
					Instantiate(GemsStraightTile, CurrentTile.transform.position + GemsPositionGeneration(), CurrentTile.transform.rotation);
				}
				
				//magnet generate
                if(magnetgenerate)
				{
					// SaveMe, Multiplier and Speedup reuse this same lane picker.
					Instantiate(Magnet, CurrentTile.transform.position + MagnetPositionGeneration(), CurrentTile.transform.rotation);
					magnetTimer = true;
					magnetgenerate = false;
				}
                
				//SaveMe generate
                if(SaveMegenerate)
				{
					Instantiate(SaveMe, CurrentTile.transform.position + MagnetPositionGeneration(), CurrentTile.transform.rotation);
					SaveMeTimer = true;
					SaveMegenerate = false;
				}
				
				// Instantiated objects get "(Clone)" appended, so this matches clones of the
				// dungeoncorridor_1 prefab and gives that tile a second gem roll.
				if(CurrentTile.name == "dungeoncorridor_1(Clone)")
				{
					if(RandomNumberGeneration(3) == 1)
					{
						Instantiate(GemsStraightTile, CurrentTile.transform.position + GemsPositionGeneration(), CurrentTile.transform.rotation);
					}
					
				}
				
				NextTile = false;
			}
			
			else if(number >= 8 && number <= 14)// corridor hurdle tiles generate between these numbers
			{
				
				Zposition = PreviousTilePositionZ()/2 + 25.45964f;
				
				NextTilePosition = new Vector3(0, 0, Zposition);
				
				TileClone = (GameObject)Instantiate(CorridorHurdleTileGeneration(), CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);

				CurrentTile = TileClone;
				
				// The grandroom corridor piece stands alone and is the only place a multiplier
				// appears. Any other corridor gets Straight[11] after it, spaced from the
				// corridor's tag length.
				if(CurrentTile.name == "grandroom_corridorpiece_1(Clone)")
				{
					
					//multiplier generate
	                if(Multipliergenerate)
					{
						Instantiate(Multiplier, CurrentTile.transform.position + MagnetPositionGeneration(), CurrentTile.transform.rotation);
						MultiplierTimer = true;
						Multipliergenerate = false;
					}

					if(RandomNumberGeneration(3) == 1)
					{
						Instantiate(GemsCorridortTile, CurrentTile.transform.position + GemsPositionGeneration(), CurrentTile.transform.rotation);
					}
				}
				
				else
				{
					//distance between two tile
					Zposition = PreviousTilePositionZ()/2 + 14.14999f;
				
					//set position for tile generation
					NextTilePosition = new Vector3(0, 0, Zposition);
				
					TileClone = (GameObject)Instantiate(Straight[11], CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
				
					CurrentTile = TileClone;
					
					if(RandomNumberGeneration(3) == 1)//every 3rd tile have gems
					{
						Instantiate(GemsStraightTile, CurrentTile.transform.position + GemsPositionGeneration(), CurrentTile.transform.rotation);
					}
					
				}
				
				NextTile = false;
			}
			
			else
			{
				
				Zposition = PreviousTilePositionZ()/2 + 8.03502f;
				
				NextTilePosition = new Vector3(0, 0, Zposition);

				TileClone = (GameObject)Instantiate(CrossRoad, CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);

				CurrentTile = TileClone;

				//speedup generate
                if(Speedupgenerate)
				{
					// Speedups appear only on crossroads.
					Instantiate(Speedup, CurrentTile.transform.position + MagnetPositionGeneration(), CurrentTile.transform.rotation);
					speedupTimer = true;
					Speedupgenerate = false;
				}
				
				NextTile = false;
			}
		}
		
		//Magnet generate timer
		if(magnetTimer)
		{
			StartCoroutine(waitMagnet(20));
		}
		//SaveMe generate timer
		if(SaveMeTimer)
		{
			// The integer Range excludes its maximum, so the delay is 250 to 349 seconds.
			StartCoroutine(waitSaveMe(Random.Range(250,350)));
		}
		//Speedup generate timer
		if(speedupTimer)
		{
			StartCoroutine(waitSpeedup(30));
		}
		//Multiplier generate timer
		if(MultiplierTimer)
		{
			StartCoroutine(waitMultiplier(35));
		}
	}
	
	/// <summary>
	/// A tag outside the three returns 0, so the next tile is offset by only half its own length.
	/// </summary>
	float PreviousTilePositionZ()
	{
		if(CurrentTile.tag == "StraightTile")
		{
			return 28.29998f;
		}
		else if(CurrentTile.tag == "CrossRoad")
		{
			return 16.07004f;
		}
		else if(CurrentTile.tag == "CorridorPiece")
		{
			return 50.91928f;
		}
		return 0;
	}
	
	/// <summary>
	/// Clearing the flag before yielding keeps Update from starting a second countdown next frame.
	/// WaitForSeconds runs on scaled time, so a zero timeScale halts it.
	/// </summary>
	IEnumerator waitMagnet(float wait)
	{
		magnetTimer = false;
		yield return new WaitForSeconds(wait);
		magnetgenerate = true;
	}
	
	IEnumerator waitSaveMe(float wait)
	{
		SaveMeTimer = false;
		yield return new WaitForSeconds(wait);
		SaveMegenerate = true;
	}
	
	IEnumerator waitSpeedup(float wait)
	{
		speedupTimer = false;
		yield return new WaitForSeconds(wait);
		Speedupgenerate = true;
	}

	IEnumerator waitMultiplier(float wait)
	{
		MultiplierTimer = false;
		yield return new WaitForSeconds(wait);
		Multipliergenerate = true;
	}
	
	GameObject StraightHurdleTileGeneration()
	{
		// The exclusive upper bound makes every element reachable; an empty array makes index 0
		// out of range.
		return Straight[Random.Range(0, Straight.Length)];
	}

	GameObject CorridorHurdleTileGeneration()
	{
		return Corridor[Random.Range(0, Corridor.Length)];
	}

	// random number generation 
	int RandomNumberGeneration(int num){
		// Returns 0 to num - 1.
		return Random.Range(0, num);
	}
	
	// zombie position generator
	Vector3 ZombiePositionGeneration()
	{
		// Range(1, 4) yields 1 to 3, so the final else is never reached. The lanes are at x -3, 0
		// and 3, at height 2.
		int ZombieRandomPosition = Random.Range(1, 4);
		
		//different position for each random number
		if(ZombieRandomPosition == 1)
		{
			return new Vector3(-3, 2, 0);
		}
		
		else if(ZombieRandomPosition == 2)
		{
			return new Vector3(0, 2, 0);
		}
				
		else if(ZombieRandomPosition == 3)
		{
			return new Vector3(3, 2, 0);
		}
		
		else
		{
			return new Vector3(0, 0, 0);
		}
	}

	//magnet position generator
	Vector3 MagnetPositionGeneration()
	{
		// Lanes at x -3.2, 0 and 3.2, raised 3 above the tile.
		int MagnetRandomPosition = Random.Range(1, 4);
		
		//different position for each random number
		if(MagnetRandomPosition == 1)
		{
			return new Vector3(-3.2f, 3, 0);
		}
		
		else if(MagnetRandomPosition == 2)
		{
			return new Vector3(0, 3, 0);
		}
				
		else if(MagnetRandomPosition == 3)
		{
			return new Vector3(3.2f, 3, 0);
		}
		
		else
		{
			return new Vector3(0, 0, 0);
		}
	}
	
	// gems position generator
	Vector3 GemsPositionGeneration()
	{
		// Lanes at x -3.3, 0 and 3.3, slightly below the tile origin; the else branch matches the
		// middle lane.
		int GemsRandomPosition = Random.Range(1, 4);
		
		//gems different position when random number
		if(GemsRandomPosition == 1)
		{
			//gems position
			return new Vector3(-3.3f, -0.29f, 0);
		}
		
		else if(GemsRandomPosition == 2)
		{
			return new Vector3(0, -0.29f, 0);
		}
				
		else if(GemsRandomPosition == 3)
		{
			return new Vector3(3.3f, -0.29f, 0);
		}
		
		else
		{
			return new Vector3(0, -0.29f, 0);
		}
	}
}
