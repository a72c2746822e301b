/*
 * On start, slides its object down by one more than the screen height, which takes it fully below
 * where it began.
 */
using UnityEngine;

public class SlideLoadingPanel : MonoBehaviour {

    public float slideTime;

	// Use this for initialization
	void Start () {
        iTween.MoveBy(this.gameObject, iTween.Hash("y", -1 * (Screen.height + 1),
                                                "easeType", "easeInOutExpo", "loopType", "none",
                                                "delay", .1, "time", slideTime));
    }
}
