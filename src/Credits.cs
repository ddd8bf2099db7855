/*
 * Draws the Credits texture full-screen, with a text-less, Back-styled button that loads the Menu
 * scene; Escape quits.
 */
using UnityEngine;


public class Credits : MonoBehaviour
{

	public GUISkin mainSkin;
	private GUIStyle Back;

	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Back = new GUIStyle (mainSkin.GetStyle ("Back"));
	}

	void OnGUI() {

		// Positions are written for a 1200 by 800 layout, so at 2400 by 1600 the button lands at
		// 1800, 200.
		float width = (float)Screen.width / 1200;
		float height = (float)Screen.height / 800;

		Texture Credi = (Texture)Resources.Load ("Credits");
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Credi);
		if (GUI.Button (new Rect (900 * width, 100 * height, 300 * width, 200 * height), string.Empty, Back)) 
		{
			Application.LoadLevel("Menu");
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
