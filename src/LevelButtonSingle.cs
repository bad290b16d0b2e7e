/*
 * Shows a level map button that starts hidden at zero scale, grows toward targetScale after a
 * short delay once the prerequisite level is passed, and loads the scene with its own GameObject
 * name when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelButtonSingle : MonoBehaviour
{
	public GameObject reliesOnLevelPassed;
	public float popSeconds = 0.1f;
	public Vector3 targetScale;
	public int canGrow;
	public float speed = 2;
	public bool iAmUnlocked;

	void Start ()
	{
		transform.localScale = new Vector3(0, 0, 0);

		// L1 never grows here, whatever flags are saved.
		if(PlayerPrefs.GetInt(reliesOnLevelPassed.name + "Passed") == 1 && gameObject.name != "L1")
		{
			StartCoroutine(DelayGrow()); 
		}
		
		if(PlayerPrefs.GetInt(gameObject.name + "Passed") == 1)
		{
		iAmUnlocked = true;
		GetComponent<SpriteRenderer>().color = Color.green;
		}
	}

	void Update ()
	{
		if(canGrow == 1)
			transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);
	}
	
	
	public void OnMouseDown()
	{
		SceneManager.LoadScene(gameObject.name);
	}

	IEnumerator DelayGrow()
	{
		yield return new WaitForSeconds(popSeconds / 1.5f);
		canGrow = 1;
		GetComponent<AudioSource>().Play();
	}
}
