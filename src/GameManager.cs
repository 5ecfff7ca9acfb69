/*
 * Finish shows the clear panel through the first active UIManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager _gameManager;

	void Awake () {
		_gameManager = this;
	}

	public void Finish () {
		FindObjectOfType<UIManager> ().ShowClear ();
	}
}
