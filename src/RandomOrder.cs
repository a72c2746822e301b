/*
 * Runs ordering rounds. Start slides the button panel out, and the tween's completion calls
 * GenerateNumber, which builds a rising or falling series, tags each number with its rank,
 * shuffles the numbers onto the buttons and slides the panel back in. Each click is checked
 * against a running click count, and a wrong rank or a finished series is reported to VerifyOrder,
 * whose correct path calls SlideOut again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RandomOrder : MonoBehaviour
{
	public Boolean autoLoadSortDirection;
	public Int32 sortDirection;
	public Int32 currentPoint;
	public String correctSeries;
	public String createdSeries;
	public GameObject buttons;
	public Single slideDistance;
	public Single slideTime;
	public SlideDirections slideDirection;
	public enum	SlideDirections {
		left,
		right
	}
	private Int32 currentOrder;
	public AnswerButtonList[] answerButton;
	public GeneratedNumber[] randomedNumber;
	[Serializable]
	public class AnswerButtonList
	{
		public Button theButton;
		public Text name;
	}
	[Serializable]
	public class GeneratedNumber
	{
		public Int32 number;
		public Int32 order;
	}
	public GameObject UIManager;
	public GameObject AudioManager;
	private Int32 direction;
	private SortAscending sortAscend;
	private SortDescending sortDescend;
	private SFXManager sfxManager;
	public Boolean isFirstLevel = true;
	
	void Start ()
	{
		sortAscend = UIManager.GetComponent<SortAscending>();
		sortDescend = UIManager.GetComponent<SortDescending>();
		sfxManager = AudioManager.GetComponent<SFXManager> ();
		if (slideDirection == SlideDirections.left) {
			direction = -1;
		} else {
			direction = 1;
		}
		slideDistance = Screen.width;

		if (autoLoadSortDirection) {
			sortDirection = PlayerPrefs.GetInt("nextsceneparam1");
		}
		SlideOut();
	}
	
	public void SlideOut ()
	{
		iTween.MoveTo(buttons.gameObject, iTween.Hash("x", slideDistance * direction / 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "oncompletetarget", gameObject, "oncomplete", "GenerateNumber"));
	}
	
	public void GenerateNumber ()
	{
		// With sortDirection 1 the series is built from index 0 upward, so rank 1 is the smallest;
		// otherwise it is built from the last index down, so rank 1 holds the largest and the
		// ranks run in descending value.
		if (sortDirection == 1) {
			for(Int32 h = 0; h < randomedNumber.Length; h++) {
				randomedNumber[h].order = h + 1;
				if (h == 0) {
					randomedNumber[h].number = sortAscend.RandomFirst(currentPoint);
				} else {
					randomedNumber[h].number = sortAscend.RandomNext(randomedNumber[h - 1].number, currentPoint);
				}
			}
		} else {
			for(Int32 i = randomedNumber.Length - 1; i >= 0; i--) {
				randomedNumber[i].order = i + 1;
				if (i == randomedNumber.Length - 1) {
					randomedNumber[i].number = sortDescend.RandomFirst(currentPoint);
				} else {
					randomedNumber[i].number = sortDescend.RandomNext(randomedNumber[i + 1].number, currentPoint);
				}
			}
		}
		// The shuffle moves whole GeneratedNumber entries, so each number keeps its rank while its
		// button position changes; answerButton must be at least as long as randomedNumber.
		RandomArray(randomedNumber);
		for(Int32 i = 0; i < randomedNumber.Length; i++) {
			answerButton[i].name.text = "" + randomedNumber[i].number + "";
			answerButton[i].theButton.interactable = true;
			
			answerButton[i].theButton.onClick.RemoveAllListeners();
			// These locals are declared inside the loop, so each lambda keeps its own button,
			// number and rank rather than the shared loop counter.
			Button thisButton = answerButton[i].theButton;
			Int32 theNumber = randomedNumber[i].number;
			Int32 theOrder = randomedNumber[i].order;

			// Rank 4 gets no melody; ranks 1 to 3 play melody indices 0 to 2.
			if (theOrder == 4) {
				answerButton[i].theButton.onClick.AddListener(() =>{
					DisableButton(thisButton);
					SendOrder(theNumber, theOrder);
				});
			} else {
				Int32 soundIndex = theOrder - 1;
				answerButton[i].theButton.onClick.AddListener(() =>{
					DisableButton(thisButton);
					SendOrder(theNumber, theOrder);
					sfxManager.PlayButtonMelody(soundIndex);
				});
			}
			
		}
		UIManager.GetComponent<VerifyOrder>().isVerifying = false;
		SlideIn();
	}
	
	private void SendOrder (Int32 inputNumber, Int32 inputOrder)
	{
		// currentOrder counts clicks, so the n-th click must hit rank n. A mismatch reports
		// unequal strings as a wrong answer, and finishing every rank resets the count and reports
		// a match.
		currentOrder++;
		
		if (currentOrder != inputOrder) {
			for(Int32 i = 0; i < answerButton.Length; i++) {
				answerButton[i].theButton.interactable = false;	
			}
			UIManager.GetComponent<VerifyOrder>().CheckOrder("1", "2");
		} else {
			if (currentOrder == randomedNumber.Length) {
				currentOrder = 0;
				UIManager.GetComponent<VerifyOrder>().CheckOrder("1", "1");
			}
		}
		
	}
	
	private void DisableButton (Button myButton)
	{
		myButton.interactable = false;
	}
	
	private void RandomArray (GeneratedNumber[] myArray)
	{
		for (Int32 t = myArray.Length - 1; t > 0; t--) {
			// Integer Range excludes t, so slot t always trades with a strictly earlier slot.
			Int32 r = UnityEngine.Random.Range (0, t);
			GeneratedNumber tmp = myArray [t];
			myArray [t] = myArray [r];
			myArray [r] = tmp;	
		}
	}
	
	private void SlideIn ()
	{
		// Jumps 2.5 screen widths against the slide with zero time, then eases to the mirror of
		// where SlideOut left the panel.
		iTween.MoveBy (buttons, iTween.Hash ("x", slideDistance * -2.5 * direction, "time", 0));
		iTween.MoveTo (buttons, iTween.Hash ("x", slideDistance * direction / -2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "oncompletetarget", gameObject, "oncomplete", "StartCountingTime"));
	}
	
	private void StartCountingTime ()
	{
		if(!isFirstLevel) {
			UIManager.GetComponent<CountTime> ().ResetTime ();	
		}
	}
}
