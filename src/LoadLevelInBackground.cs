/*
 * On start, begins loading the selectmode scene in the background and holds its activation until
 * one second has passed.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelInBackground : MonoBehaviour {


	IEnumerator Start(){
		AsyncOperation async = Application.LoadLevelAsync("selectmode");
		async.allowSceneActivation = false;
		yield return new WaitForSeconds(1f);
		
		async.allowSceneActivation = true;
	

	}

	
	// Update is called once per frame
	void Update () {
	}




}
