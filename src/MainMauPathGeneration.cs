/*
 * Builds an endless track ahead of the menu camera. Start lays a straight run, and each frame that
 * NextTile is set, Update picks a random piece, places it further along z from CurrentTile, makes
 * it the new CurrentTile and clears the flag, so one flag means one piece. MainManuCamera raises
 * NextTile once it comes near CurrentTile.
 */
using UnityEngine;

public class MainMauPathGeneration : MonoBehaviour {

	public GameObject CurrentTile;
	public GameObject StraightTile;
	public GameObject[] Straight;
	public GameObject[] Corridor;
	public GameObject CrossRoad;
	public GameObject CorridorPiece;
	public GameObject GemsStraightTile;
	public GameObject GemsCorridortTile;
	
	GameObject TileClone;
	
	public Vector3 NextTilePosition;
	
	public bool NextTile;
	
	int number;
	
	public int StraightFirstTile;
	
	public float Zposition;
	
	void Start () {
		NextTile = false;
		CurrentTile = StraightTile ;
		
		NextTilePosition =  new Vector3(0,0,28.29998f);
		
		
		TileClone = (GameObject)GameObject.Instantiate (Straight[0], CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
		
		CurrentTile = TileClone;
		
		
		
		// Adds StraightFirstTile more copies after the first one; zero or less leaves just that
		// one.
		for(int i = 1 ; i <= StraightFirstTile ; i++){
			
			TileClone = (GameObject)GameObject.Instantiate (Straight[0], CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
			
			CurrentTile = TileClone;
			
		}
		
	}
	
	void Update () {
		
		if (NextTile) {
			
			// The int form of Range excludes 19, so 1 to 7 (7 of 18) gives a straight, 8 to 14 (7
			// of 18) a corridor and 15 to 18 (4 of 18) a crossroad.
			number = Random.Range(1,19);
			
			if(number < 8){
				
				// Half the previous length plus half the new one puts the pieces end to end: after
				// a straight, 28.29998 / 2 + 14.14999 = 28.29998.
				Zposition = PreviousTilePositionZ () / 2 + 14.14999f;
				
				NextTilePosition = new Vector3(0,0,Zposition);
				
				TileClone = (GameObject)GameObject.Instantiate (StraightHurdleTileGeneration(), CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
				
				CurrentTile = TileClone;
				
				NextTile = false;
				
			}else if(number >= 8 && number <= 14){ //COrridor
				
				Zposition = PreviousTilePositionZ () / 2 + 25.45964f;
				
				NextTilePosition = new Vector3(0,0,Zposition);
				
				TileClone = (GameObject)GameObject.Instantiate (CorridorHurdleTileGeneration(), CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
				
				CurrentTile = TileClone;
				
				NextTile = false;
				
				
			}else{
				
				Zposition = PreviousTilePositionZ () / 2 + 8.03502f;
				
				NextTilePosition = new Vector3(0,0,Zposition);
				
				TileClone = (GameObject)GameObject.Instantiate (CrossRoad, CurrentTile.transform.position + NextTilePosition, CurrentTile.transform.rotation);
				
				CurrentTile = TileClone;
				
				NextTile = false;
				
				
			}
			
			
		}
		
		
		
	}
	
	
	/// <summary>
	/// Returns each piece's full length by tag; any other tag gives 0, so the next piece is offset
	/// only by its own half length.
	/// </summary>
	float PreviousTilePositionZ (){
		
		if (CurrentTile.tag == "StraightTile") {
			
			return 28.29998f;
			
		} else if (CurrentTile.tag == "CrossRoad") {
			
			return 16.07004f;
			
		} else if (CurrentTile.tag == "CorridorPiece") {
			
			return 50.91928f;
			
		} else
			
			return 0 ;
			
	}
	
	GameObject StraightHurdleTileGeneration(){
		
		
		return Straight[Random.Range(0,Straight.Length)];
		
	}
	
	
	
	
	GameObject CorridorHurdleTileGeneration(){
		
		
		return Corridor[Random.Range(0,Corridor.Length)];
		
	}
	
	int RandomNumberGeneration(int num){
		
		
		return Random.Range(0,num);
		
	}
	
	
}
