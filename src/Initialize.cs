using UnityEngine;

public class Initialize : MonoBehaviour
{
	void Start () {
		// Initialize number of lives when game first starts
		PlayerPrefs.SetInt ("KidLives", 3);

		// Running totals start at zero; GameOver resets these same keys on play again.
		PlayerPrefs.SetInt ("TotalTime", 0);
		PlayerPrefs.SetInt ("TotalPoints", 0);
	}

	void Update () {
	
	}
}
