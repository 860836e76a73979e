using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject GameControl;
	public GameObject PauseButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Timescale 0 freezes physics, coroutine waits and Time.deltaTime movement until something
	/// sets it back.
	/// </summary>
	void PauseFunction(){
		
		Time.timeScale = 0;
		//Pause Screen 
		GameControl.SetActive(false);
		PauseButton.SetActive(true);
	}
}
