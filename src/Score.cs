/*
 * Shows the shared static score, which Awake resets. It saves the score plus the stored total once
 * the level ends with lives left.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour {

	public static int score = 0;

	int TotalScore;

	Text ScoreText;

	void Awake()
	{
		ScoreText = GetComponent<Text>();
		score = 0;
		TotalScore = PlayerPrefs.GetInt ("TotalPoints");
	}
	
	// Update is called once per frame
	void Update ()
	{	

		ScoreText.text = "Score: " + score;
		if (Level.EndOfGame == true && Lives.KidLives > 0) {
			// Repeats every frame but always adds to the Awake-time TotalScore, so the score is
			// never counted twice.
			PlayerPrefs.SetInt ("TotalPoints", score + TotalScore);
		}

	
	}
}
