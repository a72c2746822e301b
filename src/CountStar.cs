/*
 * Turns a point count into zero to five stars by comparing it against the ascending thresholds in
 * stepPoints, and shows the matching star images. Start reads the saved star count from the
 * RecordManager on UIManager and turns on that many images. Update then re-grades currentPoint
 * every frame, and VerifyExpression.AddPoint increases currentPoint. GetStar does the same grading
 * for a count it is given, and DisplayStarRecord fills in every star up to that grade. stepPoints
 * needs at least five entries and stars at least five images.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountStar : MonoBehaviour{

	public int[] stepPoints;
	public Image[] stars;
	public GameObject UIManager;
	/// <summary>
	/// Increased by VerifyExpression.AddPoint in step with the expression's own point count.
	/// </summary>
	public int currentPoint = 0;
	public int bestStar;
	public int pointsToNextStar;

	private int nextStar;

	// Use this for initialization
	void Start () {
		bestStar = UIManager.GetComponent<RecordManager> ().GetStarRecord ();
		
		Debug.Log (UIManager.GetComponent<RecordManager> ().gameMode + " has " + bestStar);

		// Turns on images 0 to bestStar-1, so stars must hold at least as many images as the saved
		// record.
		for (int i=0 ; i<bestStar ; i++) {
			Debug.Log("bestStar = " + bestStar + ", unlocked " + (i+1) + " stars");
			stars[i].gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each band turns on only its own image and never turns any off. For example, with
		// stepPoints {5,10,20,30,50} and currentPoint 12, the value falls in [10,20), so bestStar
		// becomes 2 and stars[1] is shown.
		if (currentPoint < stepPoints [0]) {
			bestStar = 0;
		} else {
			if (currentPoint >= stepPoints [0] && currentPoint < stepPoints [1]) {
				bestStar = 1;
				stars[0].gameObject.SetActive(true);
			} else {
				if (currentPoint >= stepPoints [1] && currentPoint < stepPoints [2]) {
					bestStar = 2;
					stars[1].gameObject.SetActive(true);
				} else {
					if (currentPoint >= stepPoints [2] && currentPoint < stepPoints [3]) {
						bestStar = 3;
						stars[2].gameObject.SetActive(true);
					} else {
						if (currentPoint >= stepPoints [3] && currentPoint < stepPoints [4]) {
							bestStar = 4;
							stars[3].gameObject.SetActive(true);
						} 
					}
				}
			}
		}
		
		// Checked on its own because the chain above stops at stepPoints[4], which leaves the top
		// band uncovered.
		if (currentPoint >= stepPoints [4]) {
			bestStar = 5;
			stars[4].gameObject.SetActive(true);
		} 
	}

	/// <summary>
	/// Uses the same banding as Update but for the count passed in. It also overwrites the bestStar
	/// field and activates only the image of the band reached.
	/// </summary>
	public int GetStar(int currentPoint)
	{
		if (currentPoint < stepPoints [0]) {
			bestStar = 0;
		} else {
			if (currentPoint >= stepPoints [0] && currentPoint < stepPoints [1]) {
				bestStar = 1;
				stars[0].gameObject.SetActive(true);
			} else {
				if (currentPoint >= stepPoints [1] && currentPoint < stepPoints [2]) {
					bestStar = 2;
					stars[1].gameObject.SetActive(true);
				} else {
					if (currentPoint >= stepPoints [2] && currentPoint < stepPoints [3]) {
						bestStar = 3;
						stars[2].gameObject.SetActive(true);
					} else {
						if (currentPoint >= stepPoints [3] && currentPoint < stepPoints [4]) {
							bestStar = 4;
							stars[3].gameObject.SetActive(true);
						} 
					}
				}
			}
		}
		
		if (currentPoint >= stepPoints [4]) {
			bestStar = 5;
			stars[4].gameObject.SetActive(true);
		}

		return bestStar;
	}

	public void DisplayStarRecord(int currentPoint)
	{
		Debug.Log ("show star record");

		bestStar = GetStar (currentPoint);
		
		Debug.Log ("best star = " + bestStar);
		
		// Fills in every lower star, which GetStar leaves untouched, so the full row shows on the
		// game-over screen.
		for (int i=0 ; i<bestStar ; i++) {
			Debug.Log("bestStar = " + bestStar + ", unlocked " + i + " stars");
			stars[i].gameObject.SetActive(true);
		}
	}
}
