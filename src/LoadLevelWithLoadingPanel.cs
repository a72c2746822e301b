/*
 * Slides the loading panel up by one screen height with iTween, then sends LoadScene with the
 * scene name to this same object once the move ends.
 */
using UnityEngine;

public class LoadLevelWithLoadingPanel : MonoBehaviour {
	public GameObject loadingPanel;
	public float slideTime;

	// Use this for initialization

	void Start () {

		
	}
	
	public void LoadLevel (string scenename) {
		iTween.MoveBy (loadingPanel, iTween.Hash(
		"y", Screen.height,
		"easeType", "easeInOutExpo",
		"loopType", "none",
		"delay", .1,
		"time", slideTime,
		"oncompletetarget",this.gameObject,
		"oncomplete", "LoadScene",
		"oncompleteparams", scenename
	));
	}
}
