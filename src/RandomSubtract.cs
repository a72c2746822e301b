/*
 * Supplies the subtraction operand and the shown result from the shared RandomNumber on UIManager,
 * using its own curve and range. RandomB returns 0..topLimit-1.
 */
using UnityEngine;

public class RandomSubtract : MonoBehaviour {
	public int curve;
	public int randomValue;
	public int randomRange;
	public GameObject UIManager;

	private RandomNumber randomNumber;
	// Use this for initialization
	void Start () {
		randomNumber = UIManager.GetComponent<RandomNumber> ();
	}
	public int RandomA (int currentPoint) {
		return randomNumber.CreateRandomNumber (curve, randomValue, currentPoint, randomRange);
	}
	
	public int RandomB(int topLimit)
	{
		return (Random.Range (0, topLimit));
	}
	public int RandomResult(int result, int currentPoint){
		return randomNumber.GetRandomedResult (result, currentPoint);
	}
}
