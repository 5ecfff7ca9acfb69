/*
 * Awake stores the newest instance in Instance for other scripts, and each Play method starts the
 * AudioSource on its assigned object.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance;

	public GameObject Coins_Collect;
	public GameObject Level_Complete;

	void Awake () {
		Instance = this;
	}

	public void PlayCoinSound () {
		Coins_Collect.GetComponent<AudioSource> ().Play ();
	}

	public void PlayLevelCompleteSound () {
		Level_Complete.GetComponent<AudioSource> ().Play ();
	}
}
