/*
 * Adds one to the stored credit-open count and sends the new count to analytics as the event
 * label.
 */
using UnityEngine;

public class TrackOpenCredit : MonoBehaviour {
    public void TrackOpenCreditPanel() {
        int open = PlayerPrefs.GetInt("OpenCredit");
        PlayerPrefs.SetInt("OpenCredit", open + 1);
        ServiceManager.SendAnalyticsEventHit("gameplay", "OpenCredit", (open + 1) + "", 1);
    }
}
