using UnityEngine;

public class Target : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D col) {
		
		// Only a collider tagged tire finishes the level. Other parts touching the target do
		// nothing.
		if (col.gameObject.tag == "tire") {
			GameManager._gameManager.Finish ();
			if (AudioManager.Instance != null) {
				AudioManager.Instance.PlayLevelCompleteSound ();
			}
		}
	}
}
