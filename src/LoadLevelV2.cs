/*
 * Loads the scene named by sceneName whenever LoadScene is invoked.
 */
using UnityEngine;

public class LoadLevelV2 : MonoBehaviour {
    public string sceneName;

    public void LoadScene() {
        Application.LoadLevel(sceneName);   
    }
}
