/*
 * Moves an arrow toward the first object tagged Zombie found at spawn, aiming one unit above its
 * position at 150 units per second. With no target it flies straight ahead and is destroyed after
 * three seconds.
 */
using UnityEngine;

public class ArrowMovement : MonoBehaviour {

	player player_obj;
	GameObject zombie;
	Vector3 target;

	// Use this for initialization
	void Start () {
		player_obj = GameObject.Find("spinScene").GetComponent<player>();
		// Looked up once, so each arrow keeps the zombie it found at spawn.
		zombie=GameObject.FindGameObjectWithTag ("Zombie");
	}
	
	// Update is called once per frame
	void Update () {
		if (zombie != null) {

				target = zombie.transform.position;
				target.y = target.y+1;


				transform.position = Vector3.MoveTowards (transform.position, target, 150.0f * Time.deltaTime);

				transform.LookAt (zombie.transform.position);

				// Retagging stops arrows spawned later, which search for the Zombie tag, from
				// choosing this zombie.
				zombie.tag = "ZombieKill";
		} else {
				transform.Translate (0, 0, 150.0f * Time.deltaTime);
				Destroy (gameObject, 3.0f);
		}
		// Applies in both branches.
		if (transform.localPosition.y <= -25f) {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter (Collider col){

		if(col.gameObject.tag == "StraightTile")
				{
					
					}
	}
}
