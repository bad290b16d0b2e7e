/*
 * Grows the object from zero to its placed scale while the level is undecided, and eases it toward
 * targetScaleFailed once the level fails.
 */
using UnityEngine;

public class GrowtoSize : MonoBehaviour {

public Vector3 targetScale;

public Vector3 targetScaleFailed;

public float speed = 2f;

	// Use this for initialization
	void Start () {
	
		targetScale = transform.localScale;
	
	transform.localScale = new Vector3 (0,0,0);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (Globals.LevelFailed == false && Globals.LevelPassed == false){
		// At speed 2 and 60 fps, each frame closes about 3% of the remaining gap.
		transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);
	}
	
	if (Globals.LevelFailed == true && Globals.LevelPassed == false){
		transform.localScale = Vector3.Lerp(transform.localScale, targetScaleFailed, speed * Time.deltaTime);
	}
	
	}
	
}
