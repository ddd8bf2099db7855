using UnityEngine;
using UnityEngine.UI;
public class TimerShadow : MonoBehaviour {
	
	Text TimerShadowText;
	public Text guiCopy;
	void Awake(){
		
		TimerShadowText = GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Copies the text each frame; guiCopy must be assigned in the Inspector.
		TimerShadowText.text = guiCopy.text;
		

		
	}
}
