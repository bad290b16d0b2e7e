/*
 * Enables the reward button once the rewardedVideo placement reports ready; pressing it shows that
 * ad if still ready, reveals the hint text and hides the hint button.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Advertisements;  

public class HintPanel : MonoBehaviour {

	public Button RewardButton;  
	
	public GameObject HintText;
	public GameObject HintButton;
	
	private int checkTillDone;
	
	int doOnce;


	// Update is called once per frame
	void Update () {
	  
	  if (checkTillDone == 0){
		  
		  if (Advertisement.IsReady("rewardedVideo")) {  
			  
			checkTillDone = 1;
						 
			RewardButton.interactable = true;  
			
			
		  
	  }
		
		}
	  
	
	}
	
	
	 public void ShowRewardedAd(){
		 
		 if (Advertisement.IsReady("rewardedVideo")) {  
        Advertisement.Show("rewardedVideo");
		}
		
			// The hint is revealed whether or not the ad was shown.
			HintText.SetActive(true);
			
			HintButton.SetActive(false);
		 
	 }
	
}
