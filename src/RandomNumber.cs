/*
 * Holds the shared math for operands and shown results that grow with the player's points.
 */
using UnityEngine;

public class RandomNumber : MonoBehaviour {

	public int CreateRandomNumber (int curve, int randomValue, int currentPoint, int randomRange) {
		// For example, randomValue 20, curve 10 and currentPoint 10 give 200/20 = 10, so with
		// randomRange 5 the result lies in 11..14.
		int a = Mathf.RoundToInt((float)(randomValue*currentPoint)/(currentPoint+curve));
		return Random.Range (a+1, a + randomRange);
	}
	
	
	public int GetRandomedResult(int result, int currentPoint) {
		int spread = 2 * Mathf.RoundToInt(currentPoint / 10f) + 4;

		return Random.Range (result - spread, result + spread);
	}
}
