/*
 * Holds references to the UI manager object and the left-hand expression text, with no behavior of
 * its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateExpression : MonoBehaviour {
	public GameObject UIManager;

	public Text leftExpression;
}
