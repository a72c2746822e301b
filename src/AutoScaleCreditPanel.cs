using UnityEngine;

public class AutoScaleCreditPanel : MonoBehaviour {
	public GameObject creditPanel;
	public GameObject Canvas;
	// Use this for initialization
	void Start () {
		// Widens the credit panel to the canvas width while keeping its own height.
		creditPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(Canvas.GetComponent<RectTransform>().sizeDelta.x,creditPanel.gameObject.GetComponent<RectTransform>().sizeDelta.y);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
