/*
 * Runs rounds of missing-operand equations. Start picks the generator for operatorType and slides
 * the panel out, and the tween's completion calls GenerateEquation, which fills in the equation
 * and three answer buttons and slides the panel back in. A click disables the options and hands
 * the chosen value and the answer x to VerifyEquation, whose correct path calls SlideOut to start
 * the next round.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RandomEquation : MonoBehaviour
{
	public Boolean autoLoadEquationType;
	public Int32 operatorType;
	public Int32 currentPoint;
	public OptionButtonList[] optionButtons;
	public Text leftExpressionText;
	public Text rightExpressionText;
	public Single slideTime;
	public SlideDirections slideDirection;
	public enum SlideDirections
	{
		left,
		right
	}
	[HideInInspector]
	public GameObject UIManager;
	public GameObject equation;
	private Int32 a;
	private Int32 b;
	private Int32 x;
	private Int32 x1;
	private Int32 x2;
	private Int32 x3;
	private Int32 correctOption;
	private Int32 direction;
	private Single slideDistance;
	private RandomPlus quickPlus;
	private RandomSubtract quickSubtract;
	private RandomMultiply quickMultiply;
	public Boolean isFirstLevel = true;
	
	void Start ()
	{
		if (slideDirection == SlideDirections.left) {
			direction = -1;
		} else {
			direction = 1;
		}
		slideDistance = Screen.width;
		if (autoLoadEquationType) {
			operatorType = PlayerPrefs.GetInt("nextsceneparam1");
		}
		// For any value other than 1, 2 or 3 no generator is fetched and neither branch of
		// GenerateEquation runs.
		switch(operatorType) {
		case 1:
			//QuickPlus
			quickPlus = UIManager.GetComponent<RandomPlus>();
			break;
		case 2:
			//QuickSubtract
			quickSubtract = UIManager.GetComponent<RandomSubtract>();
			break;
		case 3:
			//QuickMultiply
			quickMultiply = UIManager.GetComponent<RandomMultiply>();
			break;
		}
		SlideOut();
	}
	
	public void SlideOut ()
	{
		iTween.MoveTo(equation.gameObject, iTween.Hash("x", slideDistance * direction / 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "oncompletetarget", gameObject, "oncomplete", "GenerateEquation"));
	}
	
	public void GenerateEquation ()
	{
		for(Int32 i = 0; i < optionButtons.Length; i++) {
			optionButtons[i].theButton.interactable = true;
		}
		// Plus draws b first and derives a from it, so the hidden operand is x = b - a in a + x =
		// b; subtract hides x = a - b in a - x = b.
		if(operatorType == 1 || operatorType == 2) {
			if(operatorType == 1) {
				b = quickPlus.RandomA(currentPoint);
				a = quickPlus.RandomB(b);
				x = b - a;
				leftExpressionText.text = a + " + ";
				rightExpressionText.text = " = " + b;
			} else {
				a = quickSubtract.RandomA(currentPoint);
				b = quickSubtract.RandomB(a);
				x = a - b;
				leftExpressionText.text = a + " - ";
				rightExpressionText.text = " = " + b;
			}
			// Integer Range excludes its upper bound, so x lands on button 1, 2 or 3 and the other
			// two are spaced by 10: x = 7 with option 2 shows -3, 7, 17.
			correctOption = UnityEngine.Random.Range (1, 4);
			switch (correctOption) {
			case 1: 
				x1 = x;
				x2 = x + 10;
				x3 = x + 20;
				break;
			case 2: 
				x1 = x - 10;
				x2 = x;
				x3 = x + 10;
				break;
			case 3: 
				x1 = x - 20;
				x2 = x - 10;
				x3 = x;
				break;
			}
		} else if(operatorType == 3) {
			a = quickMultiply.RandomA(currentPoint);
			// b is built as a * x, so the answer is always whole: a = 6 and x = 4 read 6 x ? = 24,
			// and option 3 shows 2, 3, 4.
			x = UnityEngine.Random.Range(1, 11);
			b = a * x;
			leftExpressionText.text = a + " x ";
			rightExpressionText.text = " = " + b;
			correctOption = UnityEngine.Random.Range(1, 4);
			switch (correctOption) { 
			case 1:
				x1 = x;
				x2 = x + 1;
				x3 = x + 2;
				break;
			case 2: 
				x1 = x - 1;
				x2 = x;
				x3 = x + 1;
				break;
			case 3: 
				x1 = x - 2;
				x2 = x - 1;
				x3 = x;
				break;
			}
		}
		UIManager.GetComponent<VerifyEquation>().isVerifying = false;
		optionButtons[0].name.text = "" + x1 + "";
		// Clearing old listeners keeps each click to one check; the lambda reads the field x1 at
		// click time, which holds this round's value.
		optionButtons[0].theButton.onClick.RemoveAllListeners();
		optionButtons[0].theButton.onClick.AddListener(() => {
			CheckVariable(x1);
		});
		
		optionButtons[1].name.text = "" + x2 + "";
		optionButtons[1].theButton.onClick.RemoveAllListeners();
		optionButtons[1].theButton.onClick.AddListener(() => {
			CheckVariable(x2);
		});
		
		optionButtons[2].name.text = "" + x3 + "";
		optionButtons[2].theButton.onClick.RemoveAllListeners();
		optionButtons[2].theButton.onClick.AddListener(() => {
			CheckVariable(x3);
		});
		
		SlideIn();
	}
	public void CheckVariable(Int32 input)
	{
		for(Int32 i = 0; i < optionButtons.Length; i++) {
			optionButtons[i].theButton.interactable = false;
		}
		UIManager.GetComponent<VerifyEquation>().CheckVariable(input, x);
	}
	
	private void SlideIn ()
	{
		// A zero-time jump of 2.5 screen widths against the slide, then an ease to -direction *
		// width / 2: a width of 800 sliding left goes -400, then 1600, then 400.
		iTween.MoveBy(equation, iTween.Hash("x", slideDistance * -2.5 * direction, "time", 0));
		iTween.MoveTo(equation, iTween.Hash("x", slideDistance * direction / -2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1, "time", slideTime, "oncompletetarget", gameObject, "oncomplete", "StartCountingTime"));
	}
	
	private void StartCountingTime()
	{
		// VerifyEquation clears isFirstLevel on the first answer, so only later rounds reset the
		// timer once the panel settles.
		if (!isFirstLevel) {
			UIManager.GetComponent<CountTime>().ResetTime();
		}
	}
	
	[Serializable]
	public class OptionButtonList
	{
		public Button theButton;
		public Text name;
	}
}
