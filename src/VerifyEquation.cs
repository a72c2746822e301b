/*
 * Judges each equation answer passed in from RandomEquation and ends either the round or the game.
 * A correct answer adds a point and triggers RandomEquation.SlideOut, whose next equation reopens
 * the isVerifying guard. A wrong answer or a timeout records the scores, then chains a shake, a
 * slide of the game-over and loading panels, and ActivateEffect, which shows the new-record or
 * old-record effect and loads ads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VerifyEquation : MonoBehaviour
{
	[HideInInspector]
	public Boolean isVerifying;
	public Button[] optionButton;
	public GameObject mainPanel;
	public GameObject gameOverPanel;
	public GameObject loadingPanel;
	public Text currentPointText;
	public Text newPointText;
	public Text bestPointText;
	public Single shakeTime;
	public Single slideTime;
	public Boolean gameOver;
	public GameObject UIManager;
	public GameObject ConfigStar;
	public GameObject AudioManager;
	private RandomEquation levelEquation;
	private RecordManager gameRecord;
	private AdsManager adsManager;
	private SFXManager sfxManager;	
	
	void Start ()
	{	
		isVerifying = false;
		levelEquation = UIManager.GetComponent<RandomEquation>();
		gameRecord = UIManager.GetComponent<RecordManager>();
		adsManager = UIManager.GetComponent<AdsManager> ();
		sfxManager = AudioManager.GetComponent<SFXManager> ();
	}
	
	public void CheckVariable (Int32 answer, Int32 solution)
	{
		// Extra clicks while an answer is being handled are only logged; GenerateEquation sets the
		// flag back to false.
		if (!isVerifying) {
			isVerifying = true;
			// Clearing isFirstLevel makes RandomEquation reset the timer after each later
			// slide-in; counting stops here while the answer is handled.
			levelEquation.isFirstLevel = false;
			UIManager.GetComponent<CountTime> ().isCounting = false;
			
			for(Int32 i = 0; i < optionButton.Length; i++) {
				optionButton[i].interactable = false;
			}
			if (answer == solution) {
				AddPoint();
				sfxManager.PlayRightSound();
				levelEquation.SlideOut();
			} else {
				gameOver = true;
				// An answer of -9999 is a timeout and plays the time-out sound; every other mismatch
				// plays the wrong sound and increments the persisted "_Lose" counter.
				if(answer == -9999) {
					sfxManager.PlayTimeOutSound();
				} else {
					sfxManager.PlayWrongSound();
					Int32 loseNum = PlayerPrefs.GetInt(gameRecord.gameMode + "_Lose");
					PlayerPrefs.SetInt(gameRecord.gameMode + "_Lose", loseNum + 1);
					
					ServiceManager.SendAnalyticsEventHit ("gameplay", gameRecord.gameMode + "_Lose", (loseNum + 1).ToString (), 1);
				}
				// ProcessPointRecord runs before GetPointRecord below, so the best score shown
				// already includes a new record, and it sets hasNewRecord for ActivateEffect.
				gameRecord.ProcessPointRecord (levelEquation.currentPoint);
				gameRecord.ProcessStarRecord (ConfigStar.GetComponent <CountStar> ().bestStar);
				UIManager.GetComponent <ShowRecord> ().DisplayRecord (levelEquation.currentPoint);
				ConfigStar.GetComponent <CountStar> ().DisplayStarRecord (levelEquation.currentPoint);
				loadingPanel.SetActive (true);
				gameOverPanel.SetActive (true);
				// Each step starts the next through oncomplete: the shake, then
				// SlideGameOverPanel, then ActivateEffect.
				iTween.ShakePosition (mainPanel, iTween.Hash ("x", 10, "y", 10, "loopType", "none", "delay", .1, "time", shakeTime, "oncompletetarget", gameObject, "oncomplete", "SlideGameOverPanel"));
				
				newPointText.text = "" + levelEquation.currentPoint + "";
				bestPointText.text = "" + gameRecord.GetPointRecord () + "";
			}
		} else {
			Debug.Log("clicked but not verified");
		}
	}
	
	public void SlideGameOverPanel ()
	{
		// Both panels rise a full screen height and ignore the time scale; only the loading
		// panel's move triggers ActivateEffect.
		iTween.MoveBy (gameOverPanel, iTween.Hash ("y", Screen.height + 1, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "ignoretimescale", true));
		iTween.MoveBy (loadingPanel, iTween.Hash ("y", Screen.height, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ActivateEffect"));
	}
	
	public void ActivateEffect ()
	{
		if (gameRecord.hasNewRecord) {
			gameRecord.newRecordEffect.gameObject.SetActive (true);
			gameRecord.oldRecordEffect.gameObject.SetActive (false);
			gameRecord.tears.SetActive (false);
			iTween.ScaleTo (gameRecord.newRecordEffect.gameObject, iTween.Hash ("x", 8, "y", 8, "time", 2));
			iTween.RotateBy (gameRecord.newRecordEffect.gameObject, iTween.Hash ("z", -1, "loopType", "loop", "easeType", "linear", "time", 10));
			
			sfxManager.PlayNewRecordSound();
		} else {
			sfxManager.PlayOldRecordSound();
			gameRecord.newRecordEffect.gameObject.SetActive (false);
			gameRecord.oldRecordEffect.gameObject.SetActive (true);
			gameRecord.tears.SetActive (true);
			// Uses integer division: a 1280-pixel screen drops the tears 80 units.
			iTween.MoveBy (gameRecord.tears, iTween.Hash ("y", -1 * (Screen.height / 16), "easeType", "easeInOutExpo", "time", 1));
		}
		adsManager.LoadAds ();
	}
	
	public void RotateWinEffect () {
		iTween.RotateBy(gameObject, iTween.Hash("z", -0.5, "loopType", "loop", "time", 1, "speed", 0.5));
	}
	
	public void AddPoint ()
	{
		// RandomEquation's count and CountStar's copy each go up by one per correct answer.
		levelEquation.currentPoint++;
		currentPointText.text = "" + levelEquation.currentPoint + "";
		ConfigStar.GetComponent <CountStar> ().currentPoint++;
	}
}
