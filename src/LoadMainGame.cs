/*
 * Waits 1.4 seconds after the scene starts, then loads the LevelSelect scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class LoadMainGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine(LoadGame());
	
	}
	
	IEnumerator LoadGame(){
	
	yield return new WaitForSeconds(1.4f);
	
			SceneManager.LoadScene("LevelSelect");
	
	}
}
