using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the mode-select screen from ConfigUnlockMode. buttons[i] is paired with mode[i], so
/// buttons needs at least as many entries as mode.
/// </summary>
public class LoadModeData : MonoBehaviour {
    /// <summary>
    /// Holds one mode button and its child widgets, assigned in the Inspector.
    /// </summary>
    [System.Serializable]
    public class ButtonList {
        public Button theButton;
        public Text name;
        public string prefsName;
        public Text starneeded; // how mant star for each level to be unlocked
        public Image star;
        public GameObject starList;
        public GameObject[] stars;
        public GameObject lockIcon;
    }

    public GameObject configUnlockMode;

    public GameObject UIManager;
    public ButtonList[] buttons;

    public Sprite unlockedLevel; // unlocked level sprite
    public Sprite lockedLevel; // locked level sprite
    public Sprite newLevel; // new level sprite

    public Sprite unlockedStar; // unlocked star sprite
    public Sprite lockedStar; // locked star sprite

    public GameObject loadingPanel;
    public float slideTime;

    public GameObject introPanel;
    public GameObject introPanelBackground;
    public Text introText;
    public Button introOKButton;
    public Button introCancelButton;

    public bool resetData;
    public int resetStar;

    public Text textTotalStar;

    private int totalStar = 0;

	// Use this for initialization
	void Start () {
        // configure for unlock mode
        ConfigUnlockMode.GameModeList []mode = configUnlockMode.GetComponent<ConfigUnlockMode>().mode;

        // Sums the best star count of every mode except the last in the list. For example, best
        // stars 3, 5 and 2 on the first three of four modes give 10.
        for (int i = 0; i < mode.Length - 1; i++) {
            totalStar += PlayerPrefs.GetInt(mode[i].prefsName + "_beststar");
        }

        // resetData replaces the computed sum with resetStar. Either way, "totalstar" is rewritten
        // on every Start.
        if (resetData.Equals(true)) {
            PlayerPrefs.SetInt("totalstar", resetStar);
        }
        else {
            PlayerPrefs.SetInt("totalstar", totalStar);
        }

        // set text for total star
        textTotalStar.text = PlayerPrefs.GetInt("totalstar") + "";

        // A mode opens once the saved total reaches its unlockStar. For example, 10 stars opens a
        // mode needing 10 but not one needing 11. Modes with isLocked show "Coming Soon" whatever
        // the total.
        for (int i = 0; i < mode.Length; i++) {
            if (mode[i].isLocked != true) {
                // ==================================
                if (PlayerPrefs.GetInt("totalstar") >= mode[i].unlockStar) {
                    // increase number of time person unlock this ckeckpoint
                    int unlock = PlayerPrefs.GetInt(mode[i].prefsName + "_Unlocked");
                    // The unlock event is sent only once, because "_Unlocked" stays 1 after that.
                    // Its label is therefore always "1".
                    if (unlock == 0) {
                        PlayerPrefs.SetInt(mode[i].prefsName + "_Unlocked", 1);
                        ServiceManager.SendAnalyticsEventHit("gameplay", mode[i].prefsName + "_Unlocked", (unlock + 1) + "", 1);
                    }

                    // set lock icon to false
                    buttons[i].lockIcon.SetActive(false);

                    // last button of the list will be new level button, no need to change the make of this button.
                    if (i < mode.Length - 1) {
                        buttons[i].theButton.image.sprite = unlockedLevel;
                    }

                    buttons[i].starList.SetActive(true);
                    // set level name text
                    buttons[i].name.text = mode[i].modeName;

                    // set prefsName so the script can load the PlayerPrefs key
                    buttons[i].prefsName = mode[i].prefsName;

                    // Every button needs at least five star objects. Star j+1 is lit when it is at
                    // most the best star count, so a best of 3 lights the first three.
                    for (int j = 0; j < 5; j++) {
                        buttons[i].stars[j].SetActive(true);

                        if (j + 1 <= PlayerPrefs.GetInt(mode[i].prefsName + "_beststar")) {
                            buttons[i].stars[j].GetComponent<Image>().sprite = unlockedStar;
                        }
                        else {
                            buttons[i].stars[j].GetComponent<Image>().sprite = lockedStar;
                        }
                    }

                    // disable unlockable star icon
                    buttons[i].starneeded.gameObject.SetActive(false);
                    buttons[i].star.gameObject.SetActive(false);
                    buttons[i].starneeded.text = PlayerPrefs.GetInt(mode[i].prefsName + "_beststar") + "/5";

                    // These values are copied into locals so each listener keeps this mode's
                    // values. Capturing mode[i] directly would read the shared loop variable after
                    // the loop ends.
                    string sname = mode[i].nextSceneName;
                    string nextSceneModeName = mode[i].prefsName; // pass this to check the game progress in the next game
                    string modeDescription = mode[i].description;
                    int param1 = mode[i].nextSceneParam1;
                    buttons[i].theButton.onClick.AddListener(() => { ActivateIntroPanel(modeDescription, param1, nextSceneModeName, sname); });
                }
                else {
                    // A locked mode is not clickable and shows its unlockStar as the star total
                    // needed.
                    buttons[i].starList.SetActive(false);

                    buttons[i].theButton.interactable = false;
                    buttons[i].name.text = mode[i].modeName;
                    buttons[i].starneeded.text = "" + mode[i].unlockStar;

                    buttons[i].theButton.image.sprite = lockedLevel;
                }
            }
            else {
                // sprite are already set because it's the last button
                buttons[i].name.text = "Coming Soon";
                buttons[i].theButton.interactable = false;
                buttons[i].starneeded.gameObject.SetActive(false);
                buttons[i].star.gameObject.SetActive(false);
            }
        }
    }

    void MyFunction() {

    }

    // trakcing the number of entering this button
    public void TrackModeEntering(string gameMode) {
        // Counts entries per mode and sends the running count as the label, so the third entry
        // sends "3".
        int mode_entering = PlayerPrefs.GetInt(gameMode + "_Enter");
        PlayerPrefs.SetInt(gameMode + "_Enter", mode_entering + 1);
        ServiceManager.SendAnalyticsEventHit("gameplay", gameMode + "_Enter", (mode_entering + 1) + "", 1);
    }

    /// <summary>
    /// Slides the intro panel left by one screen width, then wires the OK button to start the
    /// chosen mode.
    /// </summary>
    public void ActivateIntroPanel(string description, int param1, string nextSceneModeName, string sname) {
        introPanelBackground.SetActive(true);
        // slide in panel
        iTween.MoveBy(introPanel, iTween.Hash("x", -1 * Screen.width, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime));

        // change text
        introText.text = description;

        // button actions: the listener of a mode whose intro was cancelled goes first
        introOKButton.onClick.RemoveAllListeners();
        introOKButton.onClick.AddListener(() => {
            // pass data
            SetNextSceneParam1(param1);
            // Both values are stored in PlayerPrefs before the scene change begins, so the next
            // scene can read them.
            SetNextSceneModeName(nextSceneModeName);

            // fade out and change sceene
            LoadSceneWithAnimation(sname);

            // track entering mode
            TrackModeEntering(nextSceneModeName);
        });
        Debug.Log("added " + param1 + " " + nextSceneModeName + " " + sname + " to " + introOKButton.gameObject.name);
    }

    // Set param1 of next game scene, to set game start level, checkpoint level etc.
    public void SetNextSceneParam1(int param) {
        PlayerPrefs.SetInt("nextsceneparam1", param);
    }

    // Set mode name to next scene, so we know the game progresss when they playing
    public void SetNextSceneModeName(string modeName) {
        PlayerPrefs.SetString("nextscenemodename", modeName);
    }

    /// <summary>
    /// Slides the loading panel up by one screen height. iTween then calls LoadScene by name on
    /// this object, passing scenename, so renaming LoadScene breaks the load.
    /// </summary>
    public void LoadSceneWithAnimation(string scenename) {
        // slide loading panel
        iTween.MoveBy(
            loadingPanel,
                iTween.Hash("y", Screen.height,
                    "easeType", "easeInOutExpo",
                    "loopType", "none",
                    "delay", .1,
                    "time", slideTime,
                    "oncompletetarget", this.gameObject,
                    "oncomplete", "LoadScene",
                    "oncompleteparams", scenename
            )
        );
    }

    /// <summary>
    /// Invoked by name from the iTween completion callback above.
    /// </summary>
    public void LoadScene(string sceneName) {
        Application.LoadLevel(sceneName);
    }
}
