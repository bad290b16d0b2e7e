/*
 * Clicks must follow OrderNumber upward: the next expected number turns green and advances
 * Globals.passCounter, a higher one turns red and fails the level, and lower ones do nothing.
 */
using UnityEngine;

public class Order : MonoBehaviour {

private int onceOnly;

public int OrderNumber = 1;

	void OnMouseDown () 
	{
			if (OrderNumber == Globals.passCounter + 1)
			{
				onceOnly = 1;
				GetComponent<SpriteRenderer>().color = Color.green;
				GetComponent<AudioSource>().Play();
				Globals.passCounter++;
			}
			if (OrderNumber > Globals.passCounter + 1)
			{
				onceOnly = 1;
				GetComponent<SpriteRenderer>().color = Color.red;
				GetComponent<AudioSource>().Play();
				Globals.LevelFailed = true;
			}
	}
}
