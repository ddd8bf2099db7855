/*
 * Plays one-shot clips that other scripts request through static flags, such as booljump and
 * boolOuch from PlayerControl. Each frame it also applies the saved volume and mute settings. Each
 * flag is cleared after its clip plays once at the main camera.
 */
using UnityEngine;

public class SoundMusic : MonoBehaviour {

	public static bool SoundOn;
	public static bool boolpickup;
	public static bool booljump;
	public static bool boolmatriuska;
	public static bool boolOuch;
	
	public AudioSource Music;
	public AudioClip pickupClip;
	public AudioClip JumpClick;
	public AudioClip MatriuskaSon;
	public AudioClip Ouch;
	
	/// <summary>
	/// Resets the flags because static values persist across scene loads.
	/// </summary>
	void Awake () {
		SoundOn = true;
		boolpickup = false;
		booljump = false;
		boolmatriuska = false;
		boolOuch = false;
		
	}
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		Music.volume = PlayerPrefs.GetFloat ("Volumen");
		
		// Mute 1 silences the music and skips every clip. Flags set while muted stay set, so those
		// sounds play once sound returns.
		if (PlayerPrefs.GetInt ("Mute") == 1) {
			
			Music.mute = true;
			SoundOn = false;
		} else {
			
			Music.mute=false;
			SoundOn = true;
			
		}
		
		if (SoundOn == true) {
			
			
			
			if(boolpickup == true){
				AudioSource.PlayClipAtPoint(pickupClip,Camera.main.transform.position);
				boolpickup = false;
			}
			
			if(booljump == true){
				AudioSource.PlayClipAtPoint(JumpClick,Camera.main.transform.position);
				booljump = false;
			}
			
			if(boolmatriuska == true){
				AudioSource.PlayClipAtPoint(MatriuskaSon,Camera.main.transform.position);
				boolmatriuska = false;
			}

			if(boolOuch == true){
				AudioSource.PlayClipAtPoint(Ouch,Camera.main.transform.position);
				boolOuch = false;
			}

		}
		
		
		
		
		
		
		
	}
}
