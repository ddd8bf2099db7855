/*
 * Shows the GameOver texture full-screen, with a text-less, PlayAgain-styled button that resets
 * saved lives, time and points, then returns to the Menu scene; Escape quits.
 */
using UnityEngine;


public class GameOver : MonoBehaviour
{

	public GUISkin mainSkin;
	private GUIStyle PlayAgainButton;
	
	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		PlayAgainButton = new GUIStyle (mainSkin.GetStyle ("PlayAgain"));
		
	}
	
	void OnGUI() {
		
		float width = (float)Screen.width / 1200;
		float height = (float)Screen.height / 800;
		
		Texture gameover = (Texture)Resources.Load ("GameOver");
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), gameover);
		if (GUI.Button (new Rect (350 * width, 350 * height, 250 * width, 300 * height), string.Empty, PlayAgainButton)) 
		{
			// Restores the same starting values that Initialize sets, so the next run begins with
			// three lives and zero totals.
			PlayerPrefs.SetInt ("KidLives", 3);
			PlayerPrefs.SetInt ("TotalTime", 0);
			PlayerPrefs.SetInt ("TotalPoints", 0);
			
			Application.LoadLevel("Menu");
			
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
