/*
 * Entering a trigger tagged Goal or Fail plays this object's sound and raises the matching global
 * LevelPassed or LevelFailed flag.
 */
using UnityEngine;

public class CheckCollision : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	
	
	void OnTriggerEnter2D(Collider2D thing){
		
		if (thing.tag == "Goal"){
			GetComponent<AudioSource>().Play();
			Globals.LevelPassed = true;
		}
		
		if (thing.tag == "Fail"){
			GetComponent<AudioSource>().Play();
			Globals.LevelFailed = true;
		}
		
	}
}
