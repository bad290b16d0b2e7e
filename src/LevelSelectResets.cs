using UnityEngine;

public class LevelSelectResets : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Globals.passCounter = 0;
		Globals.LevelPassed = false;
		Globals.LevelFailed = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
