/*
 * Keeps a best score and best star count for each mode in PlayerPrefs, under keys prefixed by
 * gameMode, which comes from the stored next-scene mode name or the loaded scene name. On game
 * over ProcessPointRecord compares the score with the stored best, sets the pug face and record
 * effects, submits a new best to the mode's leaderboard and reports analytics; the verify
 * components read hasNewRecord later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RecordManager : MonoBehaviour {
	
	public bool autoLoadGameMode;
	public string gameMode;
	public Image pugFace;
	public Image newRecordEffect;
	public Image oldRecordEffect;
	public GameObject tears;
	public Sprite pugHappyFace;
	public Sprite pugSadFace;
	public Boolean hasNewRecord;
	
	void Start () {
		if (autoLoadGameMode) {
			gameMode = PlayerPrefs.GetString("nextscenemodename");
		} else {
			gameMode = Application.loadedLevelName;
		}
	}
	
	public void ProcessPointRecord (Int32 currentPoint)
	{
		ServiceManager.SendAnalyticsEventHit ("gameplay", gameMode + "Scored", currentPoint.ToString (), 1);
		// A missing key reads as 0, so a first game scoring 0 is not a new record.
		if(currentPoint > PlayerPrefs.GetInt(gameMode + "_bestpoint")) {
			PlayerPrefs.SetInt(gameMode + "_bestpoint", currentPoint);
			hasNewRecord = true;
			pugFace.sprite = pugHappyFace;
			oldRecordEffect.gameObject.SetActive(false);
			
			ServiceManager.Leaderboard leaderboard = GetLeaderboard (gameMode);
			
			Debug.Log ("will submit " + currentPoint + " to " + leaderboard);
			ServiceManager.SubmitScoreToLeaderboard (currentPoint, leaderboard);
			
			// Counts how many records this mode has set and sends the updated count.
			PlayerPrefs.SetInt(gameMode + "_NewRecord", PlayerPrefs.GetInt(gameMode + "_NewRecord") + 1);
			ServiceManager.SendAnalyticsEventHit ("gameplay", gameMode + "_NewRecord", PlayerPrefs.GetInt(gameMode + "_NewRecord").ToString (), 1);
		} else {
			pugFace.sprite = pugSadFace;
			oldRecordEffect.gameObject.SetActive(true);
			newRecordEffect.gameObject.SetActive(false);
		}
	}
	
	public void ProcessStarRecord (Int32 currentStar)
	{
		// Only a strictly higher star count is stored or reported.
		if(currentStar > PlayerPrefs.GetInt(gameMode + "_beststar")) {
			PlayerPrefs.SetInt(gameMode + "_beststar", currentStar);
			
			ServiceManager.SendAnalyticsEventHit ("gameplay", gameMode + "GetStar", currentStar.ToString (), 1);
		}
	}

	
	/// <summary>
	/// With autoLoadGameMode the mode is re-read on each call, so the result follows the stored
	/// mode even if Start has not run yet.
	/// </summary>
	public Int32 GetPointRecord() {
		if (autoLoadGameMode) {
			gameMode = PlayerPrefs.GetString("nextscenemodename");
		}
		return PlayerPrefs.GetInt(gameMode + "_bestpoint");
	}
	
	public Int32 GetStarRecord() {
		if (autoLoadGameMode) {
			gameMode = PlayerPrefs.GetString("nextscenemodename");
		}
		return PlayerPrefs.GetInt(gameMode + "_beststar");
	}
	
	/// <summary>
	/// The mode's best stars come off "totalstar" before they are zeroed; in the other order the
	/// subtraction would take off 0.
	/// </summary>
	public void ResetRecord() {
		//total star
		PlayerPrefs.SetInt("totalstar", PlayerPrefs.GetInt("totalstar") - PlayerPrefs.GetInt(gameMode + "_beststar"));
		//point game mode
		PlayerPrefs.SetInt(gameMode + "_bestpoint", 0);
		//star game mode
		PlayerPrefs.SetInt(gameMode + "_beststar", 0);		
	}
	
	public ServiceManager.Leaderboard GetLeaderboard (string gameMode)
	{
		ServiceManager.Leaderboard result;
		// Unknown modes fall back to the same board as "quicksort".
		switch (gameMode) {
			case "quickplus":
				result = ServiceManager.Leaderboard.PlusMastery;
				break;
			case "quickmultiply":
				result = ServiceManager.Leaderboard.SwiftMultiply;
				break;
			case "quicksubtract" :
				result = ServiceManager.Leaderboard.HyperSubtract;
				break;
			case "quicksort":
				result = ServiceManager.Leaderboard.PerfectSort;
				break;
			case "quickplus2":
				result = ServiceManager.Leaderboard.PlusAdvance;
				break;
			case "quicksubtract2":
				result = ServiceManager.Leaderboard.SubtractAdvance;
				break;
			case "quickmultiply2":
				result = ServiceManager.Leaderboard.MultiplyAdvance;
				break;
			case "quicksort2":
				result = ServiceManager.Leaderboard.SortAdvance;
				break;
			default:
				result = ServiceManager.Leaderboard.PerfectSort;
				break;
		}
		return result;
	}
}
