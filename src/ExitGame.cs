using UnityEngine;

/// <summary>
/// Handles the back key (Escape) according to the action chosen for each scene.
/// </summary>
public class ExitGame : MonoBehaviour {
	public enum BackButtonAction
	{
		exitGame,
		backToPreviousScene,
		quitToGameOverPanel,
	}

	public BackButtonAction backButtonAction;
	public string previousSceneName;
	public GameObject UIManager;

	private bool backedToGameOver;
	// Use this for initialization
	void Start () {
		backedToGameOver = false;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so a held key acts once.
		// backedToGameOver makes the game-over path run only once.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			if(backButtonAction == BackButtonAction.backToPreviousScene)
			{
				Application.LoadLevel (previousSceneName);
			}
			else if(backButtonAction == BackButtonAction.quitToGameOverPanel)
			{
				if(!backedToGameOver)
				{
				backedToGameOver = true;
				string sceneName = Application.loadedLevelName;

				// Ends the round as a timeout, unless an answer is already being verified.
				if(sceneName == "quickcalculate")
				{
					if(!UIManager.GetComponent<VerifyExpression>().isVerifying)
					{
						UIManager.GetComponent<VerifyExpression>().VerifyResult("timeout");
					}
				}
				
				else if(sceneName == "quicksort" || sceneName =="quicksort2")
				{
					if(!UIManager.GetComponent<VerifyOrder>().isVerifying)
					{
						UIManager.GetComponent<VerifyOrder>().CheckOrder("timeout","right");
					}
				}
				else if(sceneName == "quickcalculate2")
				{
					if(!UIManager.GetComponent<VerifyEquation>().isVerifying)
					{
						UIManager.GetComponent<VerifyEquation>().CheckVariable(-9999,1);
					}
				
				}

				}
			}
			else
			{
				Application.Quit();
			}
		}
	}
}
