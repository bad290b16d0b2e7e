/*
 * Once the level is passed, sets this object's Rigidbody2D velocity a single time, in a straight
 * or diagonal direction chosen by the four direction flags.
 */
using UnityEngine;

public class MoveBall : MonoBehaviour {


	public bool Left;
	public bool Right;
	public bool Up;
	public bool Down;
	public float speed = 3;
	public float maxVelocity = 20;
	public float minVelocity = 15;
	/// <summary>
	/// Latch so MoveSquares runs on the first passed frame only, after which physics alone moves
	/// the body.
	/// </summary>
	int doOnce;


	void Update () 
	{
		if(Globals.LevelPassed == true)
		{
			if(doOnce == 0)
			{
				doOnce = 1;
				MoveSquares();
			}

		}	
	}


	/// <summary>
	/// Each axis gets plus or minus speed, so with speed 3, Right and Up give (3, 3). Combinations
	/// not listed, such as Left with Right or all four false, set no velocity.
	/// </summary>
	void MoveSquares()
	{

		////right
		if(Right == true && Left ==false && Up == false && Down == false)
		{		
			GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
		}


		///left

		if(Right == false && Left ==true && Up == false && Down == false)
		{		
			GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
		}

		///up
		if(Right == false && Left ==false && Up == true && Down == false)
		{		
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed);
		}


		///down

		if(Right == false && Left ==false && Up == false && Down == true)
		{		
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed);
		}


		//diagonal
		if(Right == true && Left == false && Up == true && Down == false)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(speed, speed);
		}

		if(Right == true && Left == false && Up == false && Down == true)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(speed, -speed);
		}

		if(Right == false && Left == true && Up == true && Down == false)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, speed);
		}

		if(Right == false && Left == true && Up == false && Down == true)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, -speed);
		}

	}//end of method

}//end of class
