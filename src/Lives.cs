/*
 * On wake, reads KidLives from saved preferences, which is 0 when none is stored.
 */
using UnityEngine;

public class Lives : MonoBehaviour {

	public static int KidLives;

	void Awake () {
		KidLives = PlayerPrefs.GetInt ("KidLives");
	}
}
