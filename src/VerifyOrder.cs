/*
 * Judges order answers from RandomOrder, which sends matching strings when a series is finished
 * and unequal ones on a wrong pick; "timeout" marks running out of time. A match adds a point and
 * starts the next series through SlideOut. Any other answer records the scores, shakes the panel,
 * slides the game-over and loading panels up, then shows the record effect and loads ads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VerifyOrder : MonoBehaviour
{
	[HideInInspector]
	public Boolean isVerifying;
	public GameObject mainPanel;
	public GameObject gameOverPanel;
	public GameObject loadingPanel;
	public Text currentPointText;
	public Text newPointText;
	public Text bestPointText;
	public Single shakeTime;
	public Single slideTime;
	public GameObject UIManager;
	public GameObject ConfigStar;
	public GameObject AudioManager;
	private RandomOrder levelOrder;
	private RecordManager gameRecord;
	private AdsManager adsManager;
	private SFXManager sfxManager;
	
	void Start ()
	{
		isVerifying = false;
		levelOrder = UIManager.GetComponent<RandomOrder>();
		gameRecord = UIManager.GetComponent<RecordManager>();
		adsManager = UIManager.GetComponent<AdsManager> ();
		sfxManager = AudioManager.GetComponent<SFXManager> ();
	}
	
	public void CheckOrder (String answer, String solution)
	{
		// A second report that arrives before the next series reopens the guard is dropped
		// silently.
		if (!isVerifying) {
			isVerifying = true;
			levelOrder.isFirstLevel = false;
			UIManager.GetComponent<CountTime>().isCounting = false;
			
			if (answer.Equals(solution)) {
				// SlideOut only starts a delayed tween, so the point added next is in place before
				// GenerateNumber runs on its completion.
				levelOrder.SlideOut();
				AddPoint();
				sfxManager.PlayRightSound();
			} else {
				if(answer == "timeout") {
					sfxManager.PlayTimeOutSound();
					
				} else {
					sfxManager.PlayWrongSound();
				
					Int32 loseNum = PlayerPrefs.GetInt(gameRecord.gameMode + "_Lose");
					PlayerPrefs.SetInt(gameRecord.gameMode + "_Lose", loseNum + 1);
					ServiceManager.SendAnalyticsEventHit ("gameplay", gameRecord.gameMode + "_Lose", (loseNum + 1).ToString (), 1);
				}
				
				// Saving the record first lets the best-score text below include this game, and
				// sets hasNewRecord for ActivateEffect.
				gameRecord.ProcessPointRecord(levelOrder.currentPoint);
				gameRecord.ProcessStarRecord (ConfigStar.GetComponent <CountStar>().bestStar);
				UIManager.GetComponent <ShowRecord> ().DisplayRecord (levelOrder.currentPoint);
				ConfigStar.GetComponent <CountStar> ().DisplayStarRecord (levelOrder.currentPoint);
				gameOverPanel.SetActive(true);
				loadingPanel.SetActive(true);
				
		        // The shake's completion calls SlideGameOverPanel, whose loading-panel move in
		        // turn calls ActivateEffect.
		        iTween.ShakePosition(mainPanel, iTween.Hash("x", 10, "y", 10, "loopType", "none", "delay", .1, "time", shakeTime, "oncompletetarget", gameObject, "oncomplete", "SlideGameOverPanel"));
		        
		        newPointText.text = "" + levelOrder.currentPoint + "";
		        bestPointText.text = "" + gameRecord.GetPointRecord() + "";
			}
		}
	}

	
	public void SlideGameOverPanel()
	{
		iTween.MoveBy(gameOverPanel, iTween.Hash("y", Screen.height + 1, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "ignoretimescale", true));
		iTween.MoveBy(loadingPanel, iTween.Hash("y", Screen.height, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ActivateEffect"));
	}
	
	public void ActivateEffect ()
	{
		if (gameRecord.hasNewRecord) {
			gameRecord.newRecordEffect.gameObject.SetActive(true);
			gameRecord.oldRecordEffect.gameObject.SetActive(false);
			gameRecord.tears.SetActive(false);
			iTween.ScaleTo(gameRecord.newRecordEffect.gameObject, iTween.Hash("x", 8, "y", 8, "time", 2));
			iTween.RotateBy(gameRecord.newRecordEffect.gameObject, iTween.Hash("z", -1, "loopType", "loop", "easeType", "linear", "time", 10));
			sfxManager.PlayNewRecordSound();
		} else {
			gameRecord.newRecordEffect.gameObject.SetActive(false);
			gameRecord.oldRecordEffect.gameObject.SetActive(true);
			gameRecord.tears.SetActive(true);
			// The tears drop by an integer 1/16 of the screen height, for example 80 units on a
			// 1280-pixel screen.
			iTween.MoveBy(gameRecord.tears, iTween.Hash("y", -1 * (Screen.height / 16), "easeType", "easeInOutExpo", "time", 1));
			sfxManager.PlayOldRecordSound();
		}
		adsManager.LoadAds ();
	}
	
	/// <summary>
	/// Raises both the order round's count and CountStar's copy by one per correct series.
	/// </summary>
	public void AddPoint ()
	{
		//buat tambah angka point
		levelOrder.currentPoint++;
		currentPointText.text = "" + levelOrder.currentPoint + "";
		ConfigStar.GetComponent <CountStar> ().currentPoint++;
	} //end-AddPoint
}
