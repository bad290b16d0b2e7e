/*
 * Backs three share buttons: ShareButton sends a plain-text recommendation through an Android
 * ACTION_SEND intent, Sharetweet opens a tweet page with prefilled escaped text, and RateButton
 * opens the store page through a market URI. The isProcessing flag stops a second share coroutine
 * from starting while one is running.
 */
using System.Collections;
using UnityEngine;

public class SocialPlug : MonoBehaviour 
{	
	private const string Address = "http://twitter.com/intent/tweet";
	
	private string AndroidBundleID = "com.dralanex.theblackbox";
	
	private string iTunesIDNumber = "12345678";
	
	private string AppName = "The BlackBox: Think Outside";
	
    private bool isProcessing = false;
	
	
  
  public void ShareButton(){
	
		if (!isProcessing)
        StartCoroutine(ShareScreenshot());
}
  
  
  // Android Shencanigans
    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        yield return new WaitForEndOfFrame();
		
    	// In the editor the Java bridge calls are skipped, so sharing does nothing there.
    	if (!Application.isEditor)
		{
    		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
    		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
    		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

    		// putExtra sets the message body as EXTRA_TEXT, linking the store listing by bundle
    		// ID.
    		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"You should try '" + AppName + "' on Google Play " + "https://play.google.com/store/apps/details?id=" + AndroidBundleID);
    		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

    		// startActivity is called on the current Unity activity, reached through the
    		// UnityPlayer class's static field.
    		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
    		currentActivity.Call("startActivity", intentObject);
    	}
        isProcessing = false;
    }
  
  // Twitter
     public void Sharetweet(){
    	
		Application.OpenURL(Address +
			"?text=" + WWW.EscapeURL("Come check out '" + AppName + "' on Google Play " + "https://play.google.com/store/apps/details?id=" + AndroidBundleID) +
			"&amp;url=" + WWW.EscapeURL("\t") +
			"&amp;related=" + WWW.EscapeURL("\t") +
			"&amp;lang=" + WWW.EscapeURL("en"));
     
	}
  
	
  //GOOGLE PLAY
  public void RateButton(){

    Application.OpenURL("market://details?id=" + AndroidBundleID);
	
  }


}
