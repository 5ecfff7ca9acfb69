/*
 * Counts coins and score when this object's trigger touches colliders tagged "coin", and updates
 * the counters and effects. It keeps the best score under the PlayerPrefs key "High" and shows it
 * in two texts. FinalScoreScript reads Score and Coins from here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
	public Text ScoreCounter;
	[HideInInspector]
	public int Coins;
	public Text CoinsCounter;
	[HideInInspector]
	public int Score;
	public GameObject CoinParticle;
	public GameObject StarParticle;
	public Text HighScoreCrash;
	public Text HighScoreComp;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so the first run shows 0.
		HighScoreCrash.text = PlayerPrefs.GetInt ("High").ToString ();
		HighScoreComp.text = PlayerPrefs.GetInt ("High").ToString ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag == "coin") {
			Coins++;
			// The integer overload excludes its max, so each coin adds 30 to 49 points.
			int randomScore = UnityEngine.Random.Range(30,50);
			Score = Score + randomScore;
			ScoreCounter.text = Score.ToString();
			CoinsCounter.text = Coins.ToString();
			if (AudioManager.Instance != null) {
				AudioManager.Instance.PlayCoinSound ();
			}
			CoinParticle.SetActive (true);
			CoinParticle.GetComponent<ParticleSystem> ().Play ();
			Instantiate (StarParticle, transform.position, transform.rotation);
			Destroy (col.gameObject);
			// CoinParticle is hidden by name one second later. A second coin within that second
			// schedules another call, and the earlier call hides the particle sooner.
			Invoke ("wait", 1f);
			// The record is checked and saved after every coin, not at the end of the run.
			if (Score > PlayerPrefs.GetInt ("High")) {
				PlayerPrefs.SetInt ("High", Score);
				HighScoreCrash.text = Score.ToString();
				HighScoreComp.text = Score.ToString();
			}
		}
	}

	void wait () {
		
		CoinParticle.SetActive (false);

	}

}
