/*
 * The first click, unless the level already failed, turns the square green, plays a sound and
 * raises passCounter.
 */
using UnityEngine;


public class TouchSquare : MonoBehaviour {

	bool hasBeenTouched;


	void OnMouseDown()
	{
		if(hasBeenTouched == false && Globals.LevelFailed == false)
		{
			hasBeenTouched = true;
			GetComponent<SpriteRenderer>().color = Color.green;
			GetComponent<AudioSource>().Play();
			Globals.passCounter++;
		}
	}

}//end of class
