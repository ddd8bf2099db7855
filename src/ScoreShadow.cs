using UnityEngine;
using UnityEngine.UI;
public class ScoreShadow: MonoBehaviour {

	Text ScoreShadowText;
	public Text guiCopy;
	void Awake(){
		
		ScoreShadowText = GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Copies the text each frame; guiCopy must be assigned in the Inspector.
		ScoreShadowText.text = guiCopy.text;
		
		
	}
}
