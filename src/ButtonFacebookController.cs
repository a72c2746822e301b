/*
 * Builds a score message from the on-screen score text and, when ShareScreenshotToFB runs, copies
 * the whole screen into a texture and passes both to ServiceManager's share call. The coroutine
 * rebuilds the message, so it carries the score shown at the moment of sharing rather than the one
 * shown at Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonFacebookController : MonoBehaviour {

    public Text newPointText;
    private string textToShare;

	// Use this for initialization
	void Start () {
        textToShare = "I've just scored " + newPointText.text + " in Pug Ninja: Math Challenges.\n \nJoin me at \n [iOS] https://apps.example/pugninja-ios or \n[ANDROID] https://apps.example/pugninja-android";
    }
	
	// Update is called once per frame
	void Update () {
	        
	}

    IEnumerator TakeScreenShot() {
        textToShare = "I've just scored " + newPointText.text + " in Pug Ninja: Math Challenges.\n \nJoin me at \n [iOS] https://apps.example/pugninja-ios or \n[ANDROID] https://apps.example/pugninja-android";
        // ReadPixels has to run after the frame has finished rendering, so the coroutine waits for
        // the end of the frame before it copies the screen.
        yield return new WaitForEndOfFrame();
        Texture2D screenshotTexture = new Texture2D(Screen.width, Screen.height);
        screenshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        ServiceManager.ShareScreenShotToFacebook(textToShare, screenshotTexture);
    }

    public void ShareScreenshotToFB() {
        StartCoroutine(TakeScreenShot());
    }    
}
