/*
 * Spins its object endlessly about the z axis using a linear, looping iTween, making one full
 * negative turn every 15 seconds.
 */
using UnityEngine;

public class RotateWinEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.RotateBy(gameObject, iTween.Hash("z", -1,
                                                "loopType", "loop",
                                                "easeType", "linear",
                                                "time", 15));
	}
}
