/*
 * Hides the assigned OkBtnPanel object whenever CloseOKBtn is invoked.
 */
using UnityEngine;

public class CloseScript : MonoBehaviour {

	public GameObject OkBtnPanel;

	public void CloseOKBtn()
	{
		OkBtnPanel.SetActive (false);
	}
}
