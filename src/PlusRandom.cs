/*
 * Picks addition operands and a displayed result whose size grows with the player's points. Start
 * must run first, because baseLeapStep is used as a divisor.
 */
using UnityEngine;

public class PlusRandom : MonoBehaviour {
	
	public int randomRange;
	public int randomValue;
	public int additionalRandomValue;
	public int leapStep;
	public int additionalLeapStep;
	
	private int baseLeapStep;
	private int a,b;
	private int correctResult;
	private int displayResult;
	
	
	// Use this for initialization
	void Start () {
		baseLeapStep = leapStep;
	}
	
	public int RandomA(int currentPoint)
	{
		leapStep = baseLeapStep + (currentPoint/baseLeapStep);
		
		int rangeIndex = Mathf.RoundToInt(Mathf.Sqrt(currentPoint+1));
		
		int a1 = rangeIndex * randomValue;
		int a2 = a1 + randomRange + 1;
		
		return Random.Range(a1,a2);
	}
	
	public int RandomB(int topLimit)
	{
		// The result lies in 0..topLimit-1 and is 0 when topLimit is 0 or less.
		return (Random.Range (0, topLimit));
	}
	
	//Random a result to be displayed 
	public int GetRandomedResult(int result, int currentPoint)
	{
		// The spread uses leapStep as last set by RandomA, so call order matters. For example,
		// with baseLeapStep 5 and currentPoint 20, leapStep is 9 and the spread is 20/9+5 = 7, so
		// the offset lies in -7..6.
		result += Random.Range(0 - ((currentPoint/leapStep)+baseLeapStep), (currentPoint/leapStep)+baseLeapStep);
		Debug.Log(" result = " + result);
		return result;
	}
}
