/*
 * Animates the home screen on Start and backs its menu buttons. The play and Title objects spring
 * toward the world positions of the play1 and Title1 markers over 2 seconds, while play also
 * pulses in scale. The button methods show or hide the level panel, or open the configured URLs.
 */
using UnityEngine;

public class HomeManager : MonoBehaviour {

	public GameObject levelPanel;
	public GameObject play;
	public GameObject play1;
	public GameObject Title;
	public GameObject Title1;

	public string MoreLink;
	public string RateUslink;

	// Use this for initialization
	void Start () {
		// The target is read once at Start, so moving play1 afterwards does not change where play
		// ends up.
		iTween.MoveTo(play, iTween.Hash("x", play1.transform.position.x, "y", play1.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
		// ScaleAdd with pingPong grows play by 0.1 on x and y over 0.5 s, then shrinks it back,
		// repeating while the move above runs.
		iTween.ScaleAdd(play, iTween.Hash("x", 0.1, "y", 0.1,"easeType", iTween.EaseType.easeInQuad,"loopType",iTween.LoopType.pingPong,"time",0.5, "Delay", 0));
		iTween.MoveTo(Title, iTween.Hash("x", Title1.transform.position.x, "y", Title1.transform.position.y,
			"easeType", "spring","time",2, "Delay",  0));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// ShowLevelPanel and BackToHome are the paired open and close handlers for levelPanel.
	/// </summary>
	public void ShowLevelPanel () {
		levelPanel.SetActive (true);	
	}

	public void BackToHome () {
		levelPanel.SetActive (false);	
	}

	public void MoreGame () {
		Application.OpenURL (MoreLink);
	}

	public void RateGame () {
		Application.OpenURL (RateUslink);
	}
}
