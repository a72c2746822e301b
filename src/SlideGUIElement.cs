/*
 * Slides its object sideways with iTween: off screen by one width, or a zero-time jump to the far
 * side that chains into a slide back in.
 */
using UnityEngine;

public class SlideGUIElement : MonoBehaviour {

    public float slideDistance;
    public int slideDirection;
    public float slideTime;
    // Use this for initialization
    void Start () {
        // Overwrites any inspector value, so every distance follows the screen width.
        slideDistance = Screen.width;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SlideOutOfScreen()
    {
        iTween.MoveBy(this.gameObject, iTween.Hash("x", slideDistance * slideDirection,
                                                "easeType", "easeInOutExpo", "loopType", "none",
                                                "delay", .1, "time", slideTime));
    }

    public void ResetOpposite()
    {

        // This is an absolute move: with width 800 and direction 1 it lands at x -1600, and its
        // completion then calls SlideIntoScreen.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", (slideDistance * -2f * slideDirection),
                                        "time", 0, "oncomplete", "SlideIntoScreen"));
    }

    public void SlideIntoScreen()
    {

        iTween.MoveTo(this.gameObject, iTween.Hash("x", slideDistance / 2f,
                                        "easeType", "easeInOutExpo", "loopType", "none",
                                        "delay", .1, "time", slideTime));
    }

}
