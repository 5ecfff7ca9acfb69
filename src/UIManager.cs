/*
 * Drives the in-level UI. Each frame it shows the scene index as the level and moves a progress
 * marker by the bike's x between start and target. Pause and Resume set Time.timeScale. Crash and
 * clear wait 2 s, show their panel and slide its pieces in with iTween, then freeze time 3 s
 * later. Navigation methods restore timeScale before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject crashPanel;
	public GameObject clearPanel;
	public string moreGame;
	public Text levelText;
	public Transform startPos;
	public Transform targetPos;
	public Transform bikePos;
	public RectTransform bikePosUI;

	public GameObject CaptureImage;
	public GameObject CaptureImagePos;
	public GameObject ScorePanel;
	public GameObject ScorePanelPos;

	public GameObject CrashCaptureImage;
	public GameObject CrashCaptureImagePos;
	public GameObject CrashScorePanel;
	public GameObject CrashScorePanelPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		levelText.text = "Level " + Application.loadedLevel.ToString ();

		if (bikePos.position.x >= startPos.position.x) {
			if (bikePos.position.x <= targetPos.position.x) {
				// Maps start..target onto -250..250. Example: start 0, target 100, bike 25 gives
				// 25 * 500 / 100 - 250 = -125. Outside that range the marker keeps its last
				// position.
				bikePosUI.localPosition = new Vector3 (((bikePos.position.x - startPos.position.x) * 500) / (targetPos.position.x - startPos.position.x) - 250, bikePosUI.localPosition.y, bikePosUI.localPosition.z);
			}
		}

	}

	public void Pause () {
		pausePanel.SetActive (true);
		// WaitForSeconds and Invoke use scaled time, so crash or clear sequences stall while
		// paused.
		Time.timeScale = 0;
	}

	public void Resume () {
		Time.timeScale = 1;
		pausePanel.SetActive (false);
	}

	public void ShowCrash () {
		StartCoroutine (IEShowCrash ());
		
	}

	public void ShowClear () {
		StartCoroutine (IEShowClear ());
	}

	IEnumerator IEShowCrash () {
		yield return new WaitForSeconds (2f);
		crashPanel.SetActive (true);

		iTween.MoveTo(CrashCaptureImage, iTween.Hash("x", CrashCaptureImagePos.transform.position.x, "y", CrashCaptureImagePos.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
		iTween.MoveTo(CrashScorePanel, iTween.Hash("x", CrashScorePanelPos.transform.position.x, "y" ,CrashScorePanelPos.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
		// After 3 scaled seconds wait sets timeScale to 0, by which time the 2-second slides have
		// run. Invoke finds wait by name.
		Invoke ("wait", 3f);
	}

	void wait () {
		Time.timeScale = 0;
	}

	IEnumerator IEShowClear () {
		yield return new WaitForSeconds (2f);

		// Unlocks the next scene index. Example: clearing scene 3 sets "Level_4" to 1.
		PlayerPrefs.SetInt ("Level_" + (Application.loadedLevel + 1).ToString (), 1);
		clearPanel.SetActive (true);

		iTween.MoveTo(CaptureImage, iTween.Hash("x", CaptureImagePos.transform.position.x, "y", CaptureImagePos.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
		iTween.MoveTo(ScorePanel, iTween.Hash("x", ScorePanelPos.transform.position.x, "y" ,ScorePanelPos.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
		Invoke ("wait", 3f);
	}

	public void NextLevel () {
		// timeScale is static and stays 0 after wait, so it must be reset or the loaded scene
		// would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void RePlay () {
		// The interstitial load is requested before the scene reloads.
		MoPubManager.Load_Interstitial (MoPubManager.interstitial_GO);
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Back () {
		MoPubManager.Load_Interstitial (MoPubManager.interstitial_MM);
		Time.timeScale = 1;
		// Scene index 0 is loaded as the home scene.
		Application.LoadLevel (0);
	}

	public void MoreGame () {
		// Unfreezes time before opening the link.
		Time.timeScale = 1;
		Application.OpenURL (moreGame);
	}
}
