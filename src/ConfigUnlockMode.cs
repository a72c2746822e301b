/*
 * Inspector-editable list of game modes, each giving its display text, prefs key, next scene and
 * parameter, the stars it needs to unlock, and a locked flag.
 */
using UnityEngine;

public class ConfigUnlockMode : MonoBehaviour {

	[System.Serializable]
	public class GameModeList
	{
		public string modeName;
		public string description;
		public string prefsName;
		public string nextSceneName;
		public int nextSceneParam1;
		public int unlockStar;
		public bool isLocked;
	}
	
	
	public GameModeList[] mode;
}
