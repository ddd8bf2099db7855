/*
 * Adds a point, sets SoundMusic.boolpickup and destroys this object when called.
 */
using UnityEngine;

public class DreamPickup : MonoBehaviour {

	public void PickMeUp () {
		Score.score++;
		SoundMusic.boolpickup = true;
		Destroy (gameObject);
	}
}
