/*
 * Every frame, copies the score and coin count from the first ScoreScript in the scene into two
 * matching sets of result texts. It also shows this object's x position as a percentage of
 * progress, with the same values written to both sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalScoreScript : MonoBehaviour {

	public Text finalScoreText;
	public Text finalCoinsText;
	public Text totalDistanceCovered;
	public Text CompFinalScoreText;
	public Text CompFinalCoinsText;
	public Text CompTotalDistanceCovered;
	float distanceCovered;
	float finalDistance;
	int final;

	// Update is called once per frame
	void Update () {

		final = FindObjectOfType<ScoreScript> ().Score;
		distanceCovered = gameObject.transform.position.x;
		finalScoreText.text = final.ToString ();
		// Example: x = 145 gives (145 / 290) * 100 = 50, shown as "50%". Any result of 88 or more
		// is shown as "100%".
		finalDistance = (distanceCovered / 290) * 100;
		if (finalDistance >= 88) {
			totalDistanceCovered.text = "100%";
		} else {
			totalDistanceCovered.text = Mathf.RoundToInt(finalDistance).ToString () + "%";
		}

		finalCoinsText.text = FindObjectOfType<ScoreScript> ().Coins.ToString ();

		CompFinalScoreText.text = final.ToString ();

		if (finalDistance >= 88) {
			CompTotalDistanceCovered.text = "100%";
		} else {
			CompTotalDistanceCovered.text = Mathf.RoundToInt(finalDistance).ToString () + "%";
		}

		CompFinalCoinsText.text = FindObjectOfType<ScoreScript> ().Coins.ToString ();

	}
}
