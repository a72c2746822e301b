/*
 * Judges the answer for the current question against RandomExpression.solution. The isVerifying
 * flag lets only the first answer count until GenerateExpression clears it. A right answer adds a
 * point, plays a sound and starts the next round's slide. A wrong answer or a timeout ends the
 * game: the score and star records are saved, the game-over panel shows, the main panel shakes,
 * and then the panels slide in. Once they finish, ActivateEffect shows the new-record or
 * old-record effect and loads ads. Start must have cached the components before any answer
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class VerifyExpression : MonoBehaviour {
	public bool isVerifying;
	public Button[] answerButton;
	public GameObject mainPanel;
	public GameObject gameOverPanel;
	public GameObject loadingPanel;
	public Text currentPointText;
	public Text newPointText;
	public Text bestPointText;
	public bool gameOver;
	public float shakeTime;
	public float slideTime;
	public GameObject UIManager;
	public GameObject ConfigStar;
	public GameObject AudioManager;

	private RandomExpression levelExpression;
	private RecordManager gameRecord;
	private AdsManager adsManager;
	private SFXManager sfxManager;
	// Use this for initialization
	void Start () {

		gameOver = true;
		isVerifying = false;
		levelExpression = UIManager.GetComponent<RandomExpression>();
		gameRecord = UIManager.GetComponent<RecordManager> ();
		adsManager = UIManager.GetComponent<AdsManager> ();
		sfxManager = AudioManager.GetComponent<SFXManager>();
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void VerifyResult(string result)
	{

		// Any further clicks or timeouts before the next question are ignored, and the else branch
		// only logs them.
		if (!isVerifying) {
						isVerifying = true;
						for (int i=0; i<answerButton.Length; i++) {
								answerButton [i].interactable = false;
						}
			// From now on StartCountingTime restarts the timer for each new round.
			levelExpression.isFirstLevel = false;


			// Stopping the timer keeps CountTime's timeout branch from firing while the result is
			// shown.
			UIManager.GetComponent<CountTime>().isCounting = false;
						//verify result
						if (result.Equals (levelExpression.solution)) {
								//then move it out
									AddPoint ();
									sfxManager.PlayRightSound();
								levelExpression.SlideOut ();
			

								} else {
				
								gameOver = true;
						// Timeouts are counted in CountTime, so only wrong choices add to the
						// per-mode _Lose count here.
						if(result=="timeout") {
							sfxManager.PlayTimeOutSound();
						}
						else {
							sfxManager.PlayWrongSound();
							int loseTime = PlayerPrefs.GetInt(gameRecord.gameMode+"_Lose");
							PlayerPrefs.SetInt(gameRecord.gameMode+"_Lose", loseTime+1);
							ServiceManager.SendAnalyticsEventHit("gameplay", gameRecord.gameMode + "_Lose", (loseTime+1).ToString(),1);

						}
						gameRecord.ProcessPointRecord (levelExpression.currentPoint);
						// bestStar is the grade CountStar.Update computed from the points during
						// play. It is saved before DisplayStarRecord re-grades it.
						gameRecord.ProcessStarRecord(ConfigStar.GetComponent<CountStar>().bestStar);
						UIManager.GetComponent<ShowRecord>().DisplayRecord (levelExpression.currentPoint);
						ConfigStar.GetComponent<CountStar> ().DisplayStarRecord (levelExpression.currentPoint);

						//show the game over panel
						gameOverPanel.SetActive(true);
						// The loading panel is turned on here so SlideGameOverPanel can move it in
						// alongside the game-over panel.
						loadingPanel.SetActive(true);
						//let it shake first
						iTween.ShakePosition (mainPanel, iTween.Hash(
							"x", 10,
							"y", 10,
							"loopType", "none",
							"delay", .1,
							"time", shakeTime,
							"oncompletetarget",this.gameObject,
							"oncomplete", "SlideGameOverPanel"
						));
						
						newPointText.text = levelExpression.currentPoint + "";
						// Read after ProcessPointRecord has been given this score.
						bestPointText.text = gameRecord.GetPointRecord() + "";
				}
				
						
				} else {
						Debug.Log ("clicked but not verified");
				}
		

	}
	
	public void SlideGameOverPanel() {

		// Both slides set ignoretimescale, so they run even when Time.timeScale is 0.
		iTween.MoveBy (gameOverPanel, iTween.Hash (
			"y", Screen.height+1,
			"easeType", "easeInOutExpo",
			"loopType", "none",
			"delay", .1,
			"time", slideTime,
			"ignoretimescale",true
		));

		iTween.MoveBy (loadingPanel, iTween.Hash (
			"y", Screen.height,
			"easeType", "easeInOutExpo",
			"loopType", "none",
			"delay", .1,
			"time", slideTime,
			"ignoretimescale",true,
			"oncompletetarget",this.gameObject,
			"oncomplete", "ActivateEffect"
			));

	}
	

	/// <summary>
	/// hasNewRecord picks the effect. A new record scales the burst up and spins it without end,
	/// while an old one shows tears dropping by a sixteenth of the screen height. Ads load after
	/// either.
	/// </summary>
	public void ActivateEffect() {

		if (gameRecord.hasNewRecord) {
			gameRecord.newRecordEffect.gameObject.SetActive(true);
			gameRecord.oldRecordEffect.gameObject.SetActive(false);
			gameRecord.tears.SetActive(false);
			
			iTween.ScaleTo(gameRecord.newRecordEffect.gameObject, iTween.Hash(
				"x", 8,
				"y", 8,
				"time", 2
			));
			
			iTween.RotateBy(gameRecord.newRecordEffect.gameObject, iTween.Hash(
				"z", -1,
				"loopType", "loop",
				"easeType", "linear",
				"time", 10
			));
			sfxManager.PlayNewRecordSound();
					
		} else {
			gameRecord.newRecordEffect.gameObject.SetActive(false);
			gameRecord.oldRecordEffect.gameObject.SetActive(true);
			gameRecord.tears.SetActive(true);
			
			iTween.MoveBy (gameRecord.tears, iTween.Hash(
				"y", -1*Screen.height/16,
				"easeType", "easeInOutExpo",
				"time", 0.5
			));
			sfxManager.PlayOldRecordSound();
		}

		adsManager.LoadAds ();
	}

	/// <summary>
	/// Both counters are raised together: the expression's count drives difficulty and the score,
	/// and CountStar's drives the star grade.
	/// </summary>
	public void AddPoint(){
		levelExpression.currentPoint++;
		currentPointText.text = levelExpression.currentPoint + "";
		ConfigStar.GetComponent<CountStar> ().currentPoint++;	
		
		
	}
}
