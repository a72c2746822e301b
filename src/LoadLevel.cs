using UnityEngine;


public class LoadLevel : MonoBehaviour {
	


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadScene(string sceneName){
		
			// timeScale persists across scene loads, so reset it before loading.
			Time.timeScale = 1;	
			Application.LoadLevel(sceneName);
	}



}
