/*
 * When the player enters this trigger, camera follow stops and the player is destroyed. After two
 * seconds, the current scene reloads if lives remain; otherwise Game Over loads.
 */
using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){

		if (col.gameObject.tag == "Player") {


			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled = false;
			Destroy (col.gameObject);
			StartCoroutine ("ReloadGame");

		}
	
	
	}

	IEnumerator ReloadGame(){

		yield return new WaitForSeconds (2);
		if (Lives.KidLives > 0) {
			Application.LoadLevel(Application.loadedLevel);
		} else {
			Application.LoadLevel("Game Over");
		}
	}
}
