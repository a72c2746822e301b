/*
 * Opens the list of all leaderboards, whatever leaderboardID is passed.
 */
using UnityEngine;

public class ButtonLeaderboardController : MonoBehaviour {
    public void OpenLeaderboard(string leaderboardID) {
        // show leaderboard
        ServiceManager.ShowAllLeaderboard();
    }
}
