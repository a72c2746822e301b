using UnityEngine;

public class OpenLeaderboard : MonoBehaviour {
	public bool useThisLevelName;
	public GameObject UIManager;

	private string levelID;
	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowAllLeaderboard () {
		// Counts leaderboard opens in PlayerPrefs and reports the new total to analytics.
		int openCount = PlayerPrefs.GetInt("OpenLeaderboard");
		PlayerPrefs.SetInt("OpenLeaderboard",openCount+1);
		ServiceManager.SendAnalyticsEventHit("gameplay","OpenLeaderboard", (openCount+1).ToString(),1);
		ServiceManager.ShowAllLeaderboard();

	}

	public void ShowThisLevelLeaderboard () {
		// Does nothing unless useThisLevelName is set. The current game mode name picks the
		// leaderboard.
		if (useThisLevelName) {
		levelID = UIManager.GetComponent<RecordManager> ().gameMode;
		ServiceManager.Leaderboard leaderboard = UIManager.GetComponent<StringNameToLeaderboard> ().GetLeaderboard (levelID);
		ServiceManager.ShowLeaderboardByID (leaderboard);
		}
	}
}
