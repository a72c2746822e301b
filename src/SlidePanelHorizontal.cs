/*
 * Slides its object sideways by the screen width times the caller's direction, ignoring time scale
 * so it still runs at zero scale.
 */
using UnityEngine;

public class SlidePanelHorizontal : MonoBehaviour {
    public float slideTime;

    public void SlideInHorizontally(int direction)
    {
        iTween.MoveBy(this.gameObject, iTween.Hash("x", direction * Screen.width,
                                                "easeType", "easeInOutExpo", "loopType", "none",
                                                "delay", .1, "time", slideTime, "ignoretimescale", true));
    }

}
