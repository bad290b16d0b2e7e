/*
 * Once the level is decided, tints the sprite green for a pass or red for a fail and eases it
 * toward targetScale every frame.
 */
using UnityEngine;

public class ShrinkWin : MonoBehaviour {

public Vector3 targetScale;

public float speed = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (Globals.LevelPassed == true){
	
	GetComponent<SpriteRenderer>().color = Color.green;
	
	transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);	
	}
	
	// With both flags set, red is applied last and wins.
	if (Globals.LevelFailed == true){
	
	GetComponent<SpriteRenderer>().color = Color.red;
	
	transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);	
	}
	
	}
}
