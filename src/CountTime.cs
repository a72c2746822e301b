/*
 * Runs the per-question countdown. Each frame it shrinks the time bar in proportion to the time
 * left. When the time reaches zero, it adds to a per-mode timeout count in PlayerPrefs, reports
 * that count to analytics, disables the answer buttons and sends a timeout to the verifier chosen
 * by the loaded scene's name. ResetTime restarts the countdown, and the verifiers stop it by
 * clearing isCounting.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountTime : MonoBehaviour {
	public float totalTime;
	public float currentTime;
	public Image timeBar;
	public GameObject UIManager;
	public bool isCounting;
	public Button[] answerButton;
	
	private string sceneName;
	private float timeRatio;
	private float timeBarLength;
	private RecordManager gameRecord;

	
	// Use this for initialization
	void Start () {
		gameRecord = UIManager.GetComponent<RecordManager>();
		currentTime = totalTime;
		// The full bar width is taken once so that later frames can scale it by the fraction of
		// time left.
		timeBarLength = timeBar.rectTransform.sizeDelta.x;
		sceneName = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
		if (isCounting) {
			if (currentTime > 0.0f) {

				currentTime -= Time.deltaTime;
				// For example, with totalTime 10 and currentTime 4 the ratio is 0.4, so the bar is
				// drawn at 40% of its starting width.
				timeRatio = currentTime / totalTime;
				timeBar.rectTransform.sizeDelta = new Vector2(timeBarLength * timeRatio, timeBar.rectTransform.sizeDelta.y);
			
			} else {

				// This branch runs on each frame while isCounting stays true. In the
				// quickcalculate scene, VerifyExpression.VerifyResult clears isCounting, which
				// stops it from repeating.
				int timeout = PlayerPrefs.GetInt(gameRecord.gameMode + "_TimeOut");
				PlayerPrefs.SetInt(gameRecord.gameMode + "_TimeOut", timeout+1);
				ServiceManager.SendAnalyticsEventHit("gameplay", gameRecord.gameMode + "_TimeOut", (timeout+1).ToString(),1);

				for(int i=0; i<answerButton.Length; i++)
				{
					answerButton[i].interactable = false;
				}
				
				// Each scene name routes the timeout to a different verifier component on
				// UIManager. A scene with none of these names gets no verification call.
				if(sceneName == "quickcalculate")
				{
					UIManager.GetComponent<VerifyExpression>().VerifyResult("timeout");
				}
				
				else if(sceneName == "quicksort" || sceneName =="quicksort2")
				{
					UIManager.GetComponent<VerifyOrder>().CheckOrder("timeout","right");
				}
				else if(sceneName == "quickcalculate2")
				{
					UIManager.GetComponent<VerifyEquation>().CheckVariable(-9999,1);
				}
				
			}
		}
	}

	
	public void ResetTime () {
		isCounting = true;
		currentTime = totalTime;
	}

}
