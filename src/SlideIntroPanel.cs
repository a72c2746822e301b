/*
 * Slides the intro panel one screen width sideways without regard to time scale, then hides its
 * background once the move ends.
 */
using UnityEngine;

public class SlideIntroPanel : MonoBehaviour {

    public float slideTime;
    public float direction;
    // 1 is right, -1 is left

    public GameObject introPanel;
    public GameObject introPanelBackground;

    public void SlideOut()
    {
        // The oncompletetarget setting sends the callback to this component's object, where
        // DeactivateBackground lives, rather than to the moved panel.
        iTween.MoveBy(this.introPanel, iTween.Hash("x", direction * Screen.width,
                                                "easeType", "easeInOutExpo", "loopType", "none",
                                                "delay", .1, "time", slideTime, "ignoretimescale", true,
                                                "oncompletetarget", this.gameObject, "oncomplete", "DeactivateBackground"));
    }

    void DeactivateBackground()
    {
        introPanelBackground.SetActive(false);
    }
}
