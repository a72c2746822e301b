/*
 * Draws series numbers whose spread grows with the square root of the score; leapStep is rebuilt
 * on each call from the value saved in Start, so it never compounds.
 */
using System;
using UnityEngine;

public class SortRandom : MonoBehaviour
{
	public Int32 randomRange;
	public Int32 randomValue;
	public Int32 additionalRandomValue;
	public Int32 leapStep;
	public Int32 additionalLeapStep;
	private Int32 baseLeapStep;
	private Int32 a;
	private Int32 b;
	private Int32 correctResult;
	private Int32 displayResult;
	private Int32 max;
	
	void Start ()
	{
		baseLeapStep = leapStep;
	}
	
	public Int32 RandomAscendingFirst(Int32 currentPoint)
	{
		leapStep = baseLeapStep + (currentPoint / baseLeapStep);
		// With currentPoint 8 and randomValue 5 this gives (3 + 1) * 5 = 20, so Range(0, 20)
		// yields 0 to 19.
		max = Mathf.RoundToInt(Mathf.Sqrt(currentPoint + 1) + 1) * randomValue;
		Int32 result = UnityEngine.Random.Range(0, max);
		return result;
	}
	
	public Int32 RandomAscendingNext(Int32 currentPoint, Int32 min)
	{
		leapStep = baseLeapStep + (currentPoint / baseLeapStep);
		max = min + (Mathf.RoundToInt(Mathf.Sqrt(currentPoint + 1) + 1) * randomValue);
		Int32 result = UnityEngine.Random.Range (min + 1, max);
		return result;
	}
}
