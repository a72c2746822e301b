/*
 * Opens the address stored in urlToRatePage whenever OpenPage is called.
 */
using UnityEngine;

public class OpenRatePage : MonoBehaviour {
	public string urlToRatePage;
	// Use this for initialization
	void Start () {

	}

	void Update () {

	}

	public void OpenPage() {
		Application.OpenURL(urlToRatePage);
	}
}
