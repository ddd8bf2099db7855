/*
 * Counts seconds since load and shows them as whole seconds. When the level ends with lives left,
 * it stores the time plus the saved TotalTime.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour {
	
	float timer;
	Text TimerText;

	
	int TotalTime;
	
	void Awake()
	{
		
		TimerText = GetComponent<Text>();

		TotalTime = PlayerPrefs.GetInt ("TotalTime");
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		
		TimerText.text = "Time: " + (int)timer;



		if (Level.EndOfGame == true && Lives.KidLives > 0) {
			PlayerPrefs.SetInt ("TotalTime", (int)timer  + TotalTime);
		}

		
		
	}
}
