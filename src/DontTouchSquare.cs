/*
 * The first click, unless the level already failed, plays a sound and fails the level.
 */
using UnityEngine;


public class DontTouchSquare : MonoBehaviour
{
	bool hasBeenTouched;

	void OnMouseDown()
	{
		if(hasBeenTouched == false && Globals.LevelFailed == false)
		{
			hasBeenTouched = true;

			GetComponent<AudioSource>().Play();
			Globals.LevelFailed = true;
		}
	}
}
