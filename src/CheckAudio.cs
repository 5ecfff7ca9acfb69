using UnityEngine;

public class CheckAudio : MonoBehaviour
{
	public GameObject AudioLis;

	// Use this for initialization
	void Start ()
	{
		// A missing SoundOff key reads as 0, so sound starts on.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			AudioLis.SetActive (true);
		}
		else
		{
			AudioLis.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
