/*
 * Runs each question round. Start picks the operator, either from the inspector or from
 * PlayerPrefs, caches the matching generator component from UIManager and calls SlideOut. SlideOut
 * moves the expression panel off screen, and iTween then calls GenerateExpression.
 * GenerateExpression re-enables the buttons, builds the operands, the true result and a shown
 * result, sets solution and then calls SlideIn. When that slide ends, StartCountingTime restarts
 * the timer. VerifyExpression calls SlideOut again after each correct answer, which closes the
 * loop.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomExpression : MonoBehaviour {
	
	public bool autoLoadExpressionType;
	public int operatorType;
	public int currentPoint;
	public int range;
	public string solution;
	public Button[] answerButton;
	public Text leftExpression;
	public Text rightExpression;
	public float slideTime;
	public enum SlideDirections
	{
		left, right,
	};
	public SlideDirections slideDirection;
	public GameObject UIManager;
	public GameObject expressions;

	private int resultType;
	private int direction;
	private int a,b;
	private string expOperation;
	private int correctResult;
	private int displayedResult;
	private float slideDistance;
	private RandomPlus quickPlus;
	private RandomSubtract quickSubtract;
	private RandomMultiply quickMultiply;
	/// <summary>
	/// VerifyExpression clears this after the first answer, so the timer restarts from the second
	/// round on.
	/// </summary>
	public bool isFirstLevel = true;



	// Use this for initialization
	void Start () {
		if (slideDirection == SlideDirections.left) {
			// The sign sets which way the panel leaves and enters.
			direction=-1;
		} else {
			direction=1;
		}

		slideDistance = Screen.width;

		if (autoLoadExpressionType) {
			// PlayerPrefs.GetInt returns 0 when the key is absent, and then no case below caches a
			// generator.
			operatorType = PlayerPrefs.GetInt("nextsceneparam1");
		
		}
		Debug.Log("operator type: " + operatorType);

		switch (operatorType) {
			case 1 : {
			quickPlus = UIManager.GetComponent<RandomPlus>();
			//do plus stuff
			break;	
			}
			case 2 : {
			quickSubtract = UIManager.GetComponent<RandomSubtract>();
			//do minus stuff
			break;
			}
			case 3 : {
			//do multiplication stuff
			quickMultiply = UIManager.GetComponent<RandomMultiply>();	
			break;
			}
			case 4 : {
			break;
			}
		}

		// Starts the first round, because GenerateExpression runs only as the slide's completion
		// callback.
		SlideOut ();

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
		}
	}
	public void SlideOut () {
		iTween.MoveTo (expressions.gameObject, iTween.Hash(
			"x", slideDistance*direction/2,
			"easeType", "easeInOutExpo",
			"loopType", "none",
			"delay", .1,
			"time", slideTime,
			"oncompletetarget",this.gameObject,
			"oncomplete", "GenerateExpression"
		));

		}




	public void GenerateExpression()
	{

		//reset answer button
		for(int i=0; i<answerButton.Length; i++)
		{
			answerButton[i].interactable = true;
		}
		switch(operatorType)
		{
			case 1 :{
				expOperation = " + ";
				a = quickPlus.RandomA(currentPoint);
				// b is drawn from 0..a-1.
				b = quickPlus.RandomB(a);
				correctResult = a + b;
				displayedResult = quickPlus.RandomResult(correctResult, currentPoint);
				break;
			}
			case 2 : {
				expOperation = " - ";
				b = quickSubtract.RandomA(currentPoint);
				a = quickSubtract.RandomB(b);
				correctResult = a - b;
				displayedResult = quickSubtract.RandomResult(correctResult, currentPoint);
				break;
			}
			case 3 : {
				expOperation = " x ";
				a = quickMultiply.RandomA(currentPoint);
				b = quickMultiply.RandomB(a);
				correctResult = a * b;
				displayedResult = quickMultiply.RandomResult(correctResult, currentPoint);
				break;
			}
			case 4 : {
				expOperation = " / ";
				break;}
		}


		
		
		//random result type
		
				if(Random.Range (1,4) == 1)
				{
					// Random.Range(1,4) yields 1, 2 or 3, so about one question in three shows the
					// true result.
					displayedResult = correctResult;
						solution = "e";
		
				}
				else{
				// The solution code compares the true result with the one shown. For example, a
				// true 12 against a shown 15 gives -3, so the code is "l". VerifyResult matches
				// this code against the string the button sends.
				int checkValue = correctResult - displayedResult;
				if(checkValue<0)
					{
					solution = "l";
					
				}else if (checkValue==0){
					solution = "e";
					
				}else if (checkValue>0){
					solution = "g";
					
				}
				}
		// Reopens VerifyResult so it accepts an answer to this new question.
		UIManager.GetComponent<VerifyExpression> ().isVerifying = false;
		leftExpression.text = a + expOperation + b;
		rightExpression.text = displayedResult + "";


		SlideIn ();
				
		}



	void SlideIn () {
		// The time-0 jump puts the panel on the far side at once, so the next move brings it in
		// from the side opposite to where it left.
		iTween.MoveBy (expressions, iTween.Hash(
			"x", (slideDistance*-2.5)*direction,
			"time", 0
		));

		iTween.MoveTo (expressions, iTween.Hash(
			"x", slideDistance*direction/-2,
			"easeType", "easeInOutExpo",
			"loopType", "none",
			"delay", .1,
			"time", slideTime,
			"oncompletetarget",this.gameObject,
			"oncomplete", "StartCountingTime"
		));
		}



	void StartCountingTime() {
		// On the first round the timer is not restarted, so counting depends on how CountTime was
		// set up in the scene.
		if (!isFirstLevel) {
			UIManager.GetComponent<CountTime>().ResetTime();
		}
	}



}
