/*
 * Scales the object up from zero to the scale it was placed with, but only for the first two
 * seconds, then freezes it; once the level fails it eases toward targetScaleFailed instead.
 */
using UnityEngine;
using System.Collections;

public class GrowSpecial : MonoBehaviour {

public Vector3 targetScale;

public Vector3 targetScaleFailed;

public float speed = 2f;

int StopGrowing;


	// Use this for initialization
	void Start () {
		
		StartCoroutine(Stopper());
		
		targetScale = transform.localScale;
		
		transform.localScale = new Vector3 (0,0,0);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (Globals.LevelFailed == false && Globals.LevelPassed == false){
	if (StopGrowing == 0){
		// Each frame closes a share of the remaining gap, so the scale approaches the target
		// without exactly reaching it.
		transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);
		}
	}
	
	if (Globals.LevelFailed == true && Globals.LevelPassed == false){
		transform.localScale = Vector3.Lerp(transform.localScale, targetScaleFailed, speed * Time.deltaTime);
	}
	
	}
	
	IEnumerator Stopper(){
	
	yield return new WaitForSeconds(2f);
	// After this is set, only the failure branch can still change the scale.
	StopGrowing = 1;
	
	}
}
