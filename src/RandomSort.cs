/*
 * Holds the shared formulas for a series: the first number is randomValue * currentPoint /
 * (currentPoint + curve), rounded, plus a random offset, and each later one is drawn above the
 * previous with integer Random.Range.
 */
using System;
using UnityEngine;

public class RandomSort : MonoBehaviour
{
	public Int32 RandomAscendingFirst (Int32 curve, Int32 randomValue, Int32 currentPoint, Int32 randomRange)
	{
		Int32 first = Mathf.RoundToInt((Single)(randomValue * currentPoint) / (currentPoint + curve));
		return UnityEngine.Random.Range(first, first + randomRange);
	}
	
	public Int32 RandomAscendingNext (Int32 min, Int32 currentPoint)
	{
		Int32 max = 2 * Mathf.RoundToInt(currentPoint / 10.0f) + 4;
		return UnityEngine.Random.Range(min + 1, min + max); //menambahkan 1 agar random tidak sama dengan yang pertama
	}
}
