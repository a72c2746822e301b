/*
 * Plays a game-over screen's exit animation and then loads a scene. SwitchToLevel first enlarges
 * the new-record effect if it is visible, then slides the game-over panel down by one screen
 * height. iTween's oncomplete callbacks carry the scene name from step to step until ReloadScene
 * loads it. The name "this" means reload the current scene, which is what ReloadThisLevel asks for
 * after it counts a retry.
 */
using UnityEngine;

public class SwitchLevel : MonoBehaviour {
    // this control animation of level change
    public GameObject gameOverPanel;
    public GameObject newRecordEffect;
    public float slideTime;

    public GameObject UIManager;
    /// <summary>
    /// Fetched in Start, so ReloadThisLevel needs Start to have run first.
    /// </summary>
    RecordManager gameRecord;

	// Use this for initialization
	void Start () {
        gameRecord = UIManager.GetComponent<RecordManager>();
	}

    public void SwitchToLevel(string scenename) {
        if (newRecordEffect.activeInHierarchy) {
            // Scales the effect to 2.5 over 0.3 seconds, then iTween calls SlideDownGameOverPanel
            // by name on this object, passing the scene name.
            iTween.ScaleTo(newRecordEffect, iTween.Hash("x", 2.5, "y", 2.5, "time", .3, "oncompletetarget", gameObject, "oncomplete", "SlideDownGameOverPanel", "oncompleteparams", scenename));
        }
        else {
            SlideDownGameOverPanel(scenename);
        }        
    }
    
    public void ReloadThisLevel() {
        // track retry mode
        int retry = PlayerPrefs.GetInt(gameRecord.gameMode + "_Retry");
        PlayerPrefs.SetInt(gameRecord.gameMode + "_Retry", retry + 1);
        ServiceManager.SendAnalyticsEventHit("gameplay", gameRecord.gameMode + "_Retry", (retry + 1) + "", 1);

        SwitchToLevel("this");
    }

    public void SlideDownGameOverPanel(string sceneName) {
        // ignoretimescale lets the slide keep playing even when Time.timeScale is 0.
        iTween.MoveBy(gameOverPanel,
                        iTween.Hash("y", -Screen.height,
                                    "easeType", "easeInOutExpo",
                                    "loopType", "none",
                                    "delay", 0,
                                    "time", slideTime,
                                    "ignoretimescale", true,
                                    "oncompletetarget", this.gameObject,
                                    "oncomplete", "ReloadScene",
                                    "oncompleteparams", sceneName
        )
        );
    }

    /// <summary>
    /// iTween calls this method by name, so renaming it breaks the slide's oncomplete step.
    /// </summary>
    void ReloadScene(string scenename) {
        if (scenename.Equals("this")) {
            Application.LoadLevel(Application.loadedLevelName);
        }
        else {
            Application.LoadLevel(scenename);
        }
    }
}
