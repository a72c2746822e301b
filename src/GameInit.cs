/*
 * Starts the platform services and then makes sure every PlayerPrefs key that other scripts read
 * exists, giving missing keys a default value. For each mode in ConfigUnlockMode it creates eight
 * per-mode counters named prefsName plus a suffix. After that it creates the global keys for
 * credit and leaderboard opens, total stars and the next-scene handoff. Values that already exist
 * are left alone, so progress survives restarts. The RESET_ALL flag instead overwrites all of
 * these keys with their defaults.
 */
using UnityEngine;

public class GameInit : MonoBehaviour {
    public GameObject configUnlockMode;

    /// <summary>
    /// When this is set in the inspector, Start overwrites every key it creates with its default,
    /// which wipes stored progress.
    /// </summary>
    public bool RESET_ALL;

    void Start () {
        ServiceManager.Init();

        // Reads the mode array from the ConfigUnlockMode component on the assigned object; the
        // same array drives both the seeding loop and the reset loop.
        ConfigUnlockMode.GameModeList[] mode = configUnlockMode.GetComponent<ConfigUnlockMode>().mode;

        for (int i = 0; i < mode.Length; i++) {
            // Each key is prefsName plus a suffix, so a mode whose prefsName is "m1" gets
            // "m1_bestpoint". The HasKey guard keeps any value already stored.
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_bestpoint") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_bestpoint", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_beststar") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_beststar", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_NewRecord") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_NewRecord", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_Retry") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_Retry", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_Lose") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_Lose", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_TimeOut") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_TimeOut", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_Enter") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_Enter", 0);
            }
            if (PlayerPrefs.HasKey(mode[i].prefsName + "_Unlocked") == false) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_Unlocked", 0);
            }
        }

        // open leaderboard or credit
        if (PlayerPrefs.HasKey("OpenLeaderboard") == false) {
            PlayerPrefs.SetInt("OpenLeaderboard", 0);
        }
        if (PlayerPrefs.HasKey("OpenCredit") == false) {
            PlayerPrefs.SetInt("OpenCredit", 0);
        }

        // key for total star
        if (PlayerPrefs.HasKey("totalstar") == false) {
            PlayerPrefs.SetInt("totalstar", 0);
        }

        // nextscenename defaults to "_" and nextsceneparam1 defaults to 1; LoadModeData writes
        // nextsceneparam1 before it loads a mode's scene.
        if (PlayerPrefs.HasKey("nextscenename") == false) {
            PlayerPrefs.SetString("nextscenename", "_");
        }

        if (PlayerPrefs.HasKey("nextsceneparam1") == false) {
            PlayerPrefs.SetInt("nextsceneparam1", 1);
        }



        // set to ALL 0 for testing
        if (RESET_ALL == true) {
            // The global keys are reset inside the per-mode loop, so with an empty mode list they
            // are left untouched.
            for (int i = 0; i < mode.Length; i++) {
                PlayerPrefs.SetInt(mode[i].prefsName + "_bestpoint", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_beststar", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_NewRecord", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_Retry", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_Lose", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_TimeOut", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_Enter", 0);
                PlayerPrefs.SetInt(mode[i].prefsName + "_Unlocked", 0);
                PlayerPrefs.SetInt("OpenLeaderboard", 0);
                PlayerPrefs.SetInt("OpenCredit", 0);
                PlayerPrefs.SetInt("totalstar", 0);
                PlayerPrefs.SetString("nextscenename", "_");
                PlayerPrefs.SetInt("nextsceneparam1", 1);
            }
        }
    }

    // Update is called once per frame
    void Update () {
    
    }
}
