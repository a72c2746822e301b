/*
 * Wraps RandomSort with this object's tuning fields; RandomNext passes min + 1, so together with
 * RandomSort's own +1 each next number is at least min + 2.
 */
using System;
using UnityEngine;

public class SortAscending : MonoBehaviour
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
