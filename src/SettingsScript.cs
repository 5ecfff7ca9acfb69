/*
 * Keeps the sound and music switches in the PlayerPrefs keys "SoundOff" and "MusicOff", where 0,
 * including a missing key, means on. Start shows the matching button of each On/Off pair. Each
 * handler swaps its pair, enables or disables its audio objects and writes the key. Sound covers
 * Char_Music, Level_Complete, Level_Failed and Coins_Collect, while music covers only Main_Music.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {

	public GameObject SettingsPanel;

	public GameObject Sound_Btn_On;
	public GameObject Sound_Btn_Off;
	public GameObject Music_Btn_On;
	public GameObject Music_Btn_Off;
	public GameObject Main_Music;
	public GameObject Char_Music;
	public GameObject Level_Complete;
	public GameObject Level_Failed;
	public GameObject Coins_Collect;
	// Use this for initialization
	void Start () {

		// The panel starts hidden, and ShowSettingsPanel is the method here that opens it.
		SettingsPanel.SetActive (false);

		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			Sound_Btn_On.SetActive (true);
			Sound_Btn_Off.SetActive (false);
		} else {
			Sound_Btn_On.SetActive (false);
			Sound_Btn_Off.SetActive (true);
		}

		// Any nonzero value shows the Off button, but only the exact value 1 disables Main_Music
		// below.
		if (PlayerPrefs.GetInt ("MusicOff") == 0) {
			Music_Btn_On.SetActive (true);
			Music_Btn_Off.SetActive (false);
		} else {
			Music_Btn_On.SetActive (false);
			Music_Btn_Off.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("MusicOff") == 1) {
			Main_Music.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowSettingsPanel () {
		SettingsPanel.SetActive (true);
	}

	/// <summary>
	/// Runs from the On button, which is visible while sound is on. It switches sound off by hiding
	/// that button, showing Off, disabling the four effect objects and storing 1.
	/// </summary>
	public void SoundBtn_On () {
		Sound_Btn_On.SetActive (false);
		Sound_Btn_Off.SetActive (true);
		Char_Music.SetActive (false);
		Level_Complete.SetActive (false);
		Level_Failed.SetActive (false);
		Coins_Collect.SetActive (false);
		PlayerPrefs.SetInt ("SoundOff", 1);
	
	}

	/// <summary>
	/// Reverse of SoundBtn_On: it re-enables the four effect objects and stores 0.
	/// </summary>
	public void SoundBtnOff () {
		Sound_Btn_On.SetActive (true);
		Sound_Btn_Off.SetActive (false);
		Char_Music.SetActive (true);
		Level_Complete.SetActive (true);
		Level_Failed.SetActive (true);
		Coins_Collect.SetActive (true);
		PlayerPrefs.SetInt ("SoundOff", 0);
	}

	/// <summary>
	/// Clicked while music is on. It stops Main_Music by deactivating it and stores 1, so Start
	/// keeps it off next time.
	/// </summary>
	public void MusicBtnOn () {
		Music_Btn_On.SetActive (false);
		Music_Btn_Off.SetActive (true);
		Main_Music.SetActive (false);
		PlayerPrefs.SetInt ("MusicOff", 1);
	}

	public void MusicBtnOff () {
		Music_Btn_On.SetActive (true);
		Music_Btn_Off.SetActive (false);
		Main_Music.SetActive (true);
		PlayerPrefs.SetInt ("MusicOff", 0);
	}


}
