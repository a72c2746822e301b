using UnityEngine;
using UnityEngine.UI;

public class RandomButtonColor : MonoBehaviour {

    public Button[] answerButtons;
    public GameObject mainPanel;
    public Color[] colors;
    public Color[] panelColors;
    public Text currentPointText;

	// Use this for initialization
	void Start () {
        // random color for all buttons
        int colorNo = Random.Range(0, colors.Length);
        for (int i = 0; i < answerButtons.Length; i++) {
            answerButtons[i].image.color = colors[colorNo];
        }

        mainPanel.GetComponent<Image>().color = panelColors[colorNo];
        currentPointText.color = colors[colorNo];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
