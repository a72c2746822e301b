/*
 * Calls the same rising formulas as SortAscending; RandomOrder gets a falling series by filling
 * its array from the end, so each earlier entry is at least 2 above the next.
 */
using System;
using UnityEngine;

public class SortDescending : MonoBehaviour
{
	public Int32 curve;
	public Int32 randomValue;
	public Int32 randomRange;
	public GameObject UIManager;
	private RandomSort randomSort;
	
	void Start ()
	{
		randomSort = UIManager.GetComponent<RandomSort>();
	}
	public Int32 RandomFirst (Int32 currentPoint)
	{
		return randomSort.RandomAscendingFirst(curve, randomValue, currentPoint, randomRange);
	}

	public Int32 RandomNext (Int32 min, Int32 currentPoint)
	{
		return randomSort.RandomAscendingNext(min + 1, currentPoint);
	}
}
