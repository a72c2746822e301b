/*
 * Places two markers over a star bar after a round: one above the star reached by the current
 * score, and one below the best star on record. It reads the star thresholds from CountStar and
 * the stored best from RecordManager, and both components are fetched each time DisplayRecord
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowRecord : MonoBehaviour {

    public GameObject[] starLocation;
    public Image starBar;
    public GameObject newPointIndicator;
    public Text newPointText;
    public GameObject bestPointIndicator;
    public Text bestPointText;
    public GameObject ConfigStar;
    public GameObject UIManager;

    CountStar countStar;
    RecordManager recordManager;

    float totalLength;
    int bestStar;
    int currentStar;

	// Use this for initialization
	void Start () {
	        
	}

    public void DisplayRecord(int currentPoint) {
        countStar = ConfigStar.GetComponent<CountStar>();
        recordManager = UIManager.GetComponent<RecordManager>();
        totalLength = starBar.rectTransform.sizeDelta.x;

        // stepPoints[4] is treated as the five-star score, so a best of 300 with stepPoints[4] at
        // 600 gives 0.5. Results above 1 are clamped to 1.
        float bestProgress = (float)PlayerPrefs.GetInt(recordManager.gameMode + "_bestpoint") / countStar.stepPoints[4];
        float currentProgress = (float)currentPoint / countStar.stepPoints[4];

        if (bestProgress > 1) bestProgress = 1;
        if (currentProgress > 1) currentProgress = 1;

        currentStar = countStar.GetStar(currentPoint);
        bestStar = recordManager.GetStarRecord();

        // Stars run from 1 to 5 and map to starLocation indices 0 to 4. Zero stars is clamped to
        // index 0, so a score with no star still puts its marker on the first star.
        int currentStarIndex = currentStar - 1;
        int bestStarIndex = bestStar - 1;

        if (currentStarIndex < 0) currentStarIndex = 0;
        if (bestStarIndex < 0) bestStarIndex = 0;

        // The current marker sits 50 units above its star and the best marker 16 units below, so
        // the two stay apart when they point at the same star.
        newPointIndicator.transform.position = new Vector3(starLocation[currentStarIndex].transform.position.x, starLocation[currentStarIndex].transform.position.y + 50, 0);
        bestPointIndicator.transform.position = new Vector3(starLocation[bestStarIndex].transform.position.x, starLocation[bestStarIndex].transform.position.y - 16, 0);
    }
}
