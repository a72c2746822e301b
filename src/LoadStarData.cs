/*
 * Declares a serializable nested type that holds one private game-mode string.
 */
using UnityEngine;

public class LoadStarData : MonoBehaviour {
    [System.Serializable]
    public class GameModes {
        private string gameMode;
    }
}
