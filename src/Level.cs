/*
 * Once no active object tagged Pickup remains, sets EndOfGame and loads the next scene in build
 * order two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Level : MonoBehaviour {

	public static bool EndOfGame;

	void Awake () {
		EndOfGame = false;
	}

	void Update () {
		// all the dreams are taken
		if (!EndOfGame && GameObject.FindGameObjectWithTag ("Pickup") == null) {
			EndOfGame = true;
			StartCoroutine ("NextLevel");
		}
	}

	IEnumerator NextLevel () {
		yield return new WaitForSeconds (2);
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
