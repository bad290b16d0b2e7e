/*
 * On touching a Goal trigger, the object starts easing toward targetScale each frame and is
 * destroyed 0.4 seconds later.
 */
using UnityEngine;
using System.Collections;

public class RemoveMe : MonoBehaviour {

public Vector3 targetScale;

public float speed = 4f;

int shrink;


void OnTriggerEnter2D(Collider2D thing){

			if (thing.tag == "Goal"){
				StartCoroutine(KillOff());
				shrink = 1;
			}
}
	
	IEnumerator KillOff(){
	
	yield return new WaitForSeconds(0.4f);
	Destroy(this.gameObject);
	
	}
	
	void Update() {
		
	if (shrink == 1){
			transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);	
	}
	}
}
