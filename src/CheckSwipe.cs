/*
 * A step square that must be swiped in Direction, or clicked, once passCounter reaches Order minus
 * one. OnFingerSwipe classifies swipes, and Update judges them.
 */
using UnityEngine;
using Lean;

public class CheckSwipe : MonoBehaviour {

	public int Order = 1;
	public string Direction = "Up";
	int onceOnly;
	/// <summary>
	/// Empty until a swipe is classified, and it stays empty for a swipe whose axes have equal
	/// size.
	/// </summary>
	public string SwipedDirection = string.Empty;



	protected virtual void OnEnable()
	{
		// Hook into the OnFingerSwipe event
		Lean.LeanTouch.OnFingerSwipe += OnFingerSwipe;
	}
	
	protected virtual void OnDisable()
	{
		// Unhook into the OnFingerSwipe event
		Lean.LeanTouch.OnFingerSwipe -= OnFingerSwipe;
	}
	
	public void OnFingerSwipe(LeanFinger finger)
	{
		// Only the square whose turn it is records swipes. For example, Order 2 listens after one
		// step has passed.
		if(Order == Globals.passCounter + 1)
		{		
			 var swipe = finger.SwipeDelta;

			if (swipe.x < -Mathf.Abs(swipe.y)) SwipedDirection = "Left";

			else if (swipe.x >  Mathf.Abs(swipe.y)) SwipedDirection = "Right";

			else if (swipe.y < -Mathf.Abs(swipe.x)) SwipedDirection = "Down";

			else if (swipe.y >  Mathf.Abs(swipe.x)) SwipedDirection = "Up";
		}
		
	}



	void Update () 
	{
		if(Order == Globals.passCounter + 1 && Direction == SwipedDirection && onceOnly == 0)
		{
			onceOnly = 1;
			GetComponent<SpriteRenderer>().color = Color.green;
			GetComponent<AudioSource>().Play();
			Globals.passCounter++;
		}


		// A recorded swipe in another direction fails the level. onceOnly stops both checks from
		// running again.
		if(Order == Globals.passCounter + 1 && Direction != SwipedDirection && onceOnly == 0 && SwipedDirection != string.Empty)
		{
			onceOnly = 1;
			GetComponent<SpriteRenderer>().color = Color.red;
			GetComponent<AudioSource>().Play();
			Globals.LevelFailed = true;
		}
	}

	void OnMouseDown()
	{
		if(Order == Globals.passCounter + 1 && onceOnly == 0)
		{
			onceOnly = 1;
			GetComponent<SpriteRenderer>().color = Color.green;
			GetComponent<AudioSource>().Play();
			Globals.passCounter++;
		}
	}

}//end of class
