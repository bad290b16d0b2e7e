/*
 * Counts this object toward the shared Globals.passCounter while it overlaps a Goal trigger,
 * tinting it green, and undoes both on exit; a Fail trigger fails the level.
 */
using UnityEngine;

public class CheckHit : MonoBehaviour {

public Color StartCol;
private int oneTime;

	// Use this for initialization
	void Start () {
	
	StartCol = GetComponent<SpriteRenderer>().color;
	
	}
	
	void OnTriggerEnter2D(Collider2D thing){
		
		if (thing.tag == "Goal"){
			
			GetComponent<AudioSource>().Play();
			
			GetComponent<SpriteRenderer>().color = Color.green;
			
			// oneTime limits this object to adding one, so a second Goal entry before exiting does
			// not count again.
			if (oneTime == 0){
			oneTime = 1;
			Globals.passCounter++;
			}
		
		}
		
		if (thing.tag == "Fail"){
			GetComponent<AudioSource>().Play();
			Globals.LevelFailed = true;
		}
		
	}
	
	void OnTriggerExit2D(Collider2D thing){
		
		if (thing.tag == "Goal"){
			
			GetComponent<SpriteRenderer>().color = StartCol;
		
			if (oneTime == 1){
			oneTime = 0;
			Globals.passCounter--;
			}
			
		}
	}
}
