/*
 * Plays one-shot sound effects at the main camera's position. AudioSource.PlayClipAtPoint creates
 * a temporary audio source for each clip and removes it when the clip ends. Each method plays one
 * assigned clip, and all of them need a camera tagged MainCamera so that Camera.main is found.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour {

	public AudioClip buttonClick;
	public AudioClip[] buttonMelody;
	public AudioClip right;
	public AudioClip wrong;
	public AudioClip timeOut;
	public AudioClip newRecord;
	public AudioClip oldRecord;

	public void PlayButtonClick(){
		AudioSource.PlayClipAtPoint(buttonClick, Camera.main.transform.position);
	}

	public void PlayButtonMelody(int index){
		// index must lie inside buttonMelody.
		AudioSource.PlayClipAtPoint(buttonMelody[index], Camera.main.transform.position);
	}

	public void PlayRightSound(){
		AudioSource.PlayClipAtPoint(right, Camera.main.transform.position);
	}

	public void PlayWrongSound(){
		AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
	}

	public void PlayTimeOutSound(){
		AudioSource.PlayClipAtPoint(timeOut, Camera.main.transform.position);
	}

	public void PlayNewRecordSound() {
		AudioSource.PlayClipAtPoint(newRecord,
		                            Camera.main.transform.position);
	}

	public void PlayOldRecordSound() {
		AudioSource.PlayClipAtPoint(oldRecord,
		                            Camera.main.transform.position);
	}
}
