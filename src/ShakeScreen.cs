using UnityEngine;

public class ShakeScreen : MonoBehaviour {
    public float x;
    public float y;
    public float shakeTime; 
    public GameObject target;

    // Use this for initialization
    void Start () {
        // Shakes target once, 0.1 s after Start, by up to x and y for shakeTime seconds.
        iTween.ShakePosition(target, iTween.Hash("x", x, "y", y, "loopType", "none", "delay", .1, "time", shakeTime));
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
