/*
 * Drives a standard level: Start clears the shared pass and fail state, Update turns a reached
 * passCountRequired into LevelPassed and starts a one-time completion or failure sequence, and
 * Escape returns to LevelSelect.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class StandardLevelManager : MonoBehaviour {


private int PassOnce;

public int passCountRequired = 9999999;

/// <summary>
/// Needs at least two clips: index 0 plays on a pass, index 1 on a fail.
/// </summary>
public AudioClip[] chosenSound;
	
	// Use this for initialization
	void Start () {

	Globals.passCounter = 0;
	
	Globals.LevelPassed = false;
	
	Globals.LevelFailed = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	
		// Back to main menu
		if (Input.GetKey(KeyCode.Escape)){
			
			// PassOnce is shared by Escape, pass and fail, so whichever comes first is the only
			// one to count an ad or start a sequence.
			if (PassOnce == 0){
			PassOnce = 1;
			
			Globals.AdCounter++;
	
			// Every third counted event calls LoadInterstitialAd and resets the counter to zero.
			if (Globals.AdCounter >= 3){
			AdmobAd.Instance().LoadInterstitialAd();		
			Globals.AdCounter = 0;
			}
			
			}
			
			SceneManager.LoadScene("LevelSelect");
		}
	
			if (Globals.passCounter >= passCountRequired){
				
					Globals.LevelPassed = true;
			}
					

			if (Globals.LevelPassed == true){
				
			if (PassOnce == 0){
				PassOnce = 1;
				
				StartCoroutine(LevelCompleted());
			}
			}
			
			if (Globals.LevelFailed == true){
				  
		if (PassOnce == 0){
			  PassOnce = 1;
			  
			  StartCoroutine(LevelFailed());
				  
			} 
				  
				  }
	
	
	
	}
	
		
	IEnumerator LevelCompleted(){
		
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<AudioSource>().clip = chosenSound[0];
					
		GetComponent<AudioSource>().Play();
					
			Globals.AdCounter++;
	
			if (Globals.AdCounter >= 3){
			AdmobAd.Instance().LoadInterstitialAd();		
			Globals.AdCounter = 0;
			}
					
						
			// Stores a flag under the scene name plus Passed, for example Level3Passed, set to 1.
			PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Passed",1);
						
					yield return new WaitForSeconds(1.3f);

					SceneManager.LoadScene("LevelSelect");		
	}
	
	
	
	IEnumerator LevelFailed(){
		
			yield return new WaitForSeconds(0.5f);
		
			GetComponent<AudioSource>().clip = chosenSound[1];
			
			yield return new WaitForSeconds(0.5f);
			
			GetComponent<AudioSource>().Play();
		   
				Globals.AdCounter++;
	
			if (Globals.AdCounter >= 3){
			AdmobAd.Instance().LoadInterstitialAd();		
			Globals.AdCounter = 0;
			}
		   
		  yield return new WaitForSeconds(2f);

					SceneManager.LoadScene("LevelSelect");	
		
	}
}
