/*
 * Opens external pages through Application.OpenURL. The rate page uses the Android URL field. The
 * Facebook page uses the app link when the Facebook app is installed and the web address
 * otherwise. OpenURL lets a predefined address replace the one it is given.
 */
using UnityEngine;

public class OpenPage : MonoBehaviour {
	public string iOSRatePageURL;
	public string androidRatePageURL;
	public string predefinedURL;
	public bool usePredefinedURL;

	// Use this for initialization
	void Start () {

	}
	
	void Update () {

	}
	
	public void OpenRatePage () {
			Application.OpenURL (androidRatePageURL);
	}

	public void OpenFacebookPage () {

		if (CheckPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL ("fb://profile/100000000000001");
		} else {
			Application.OpenURL ("https://www.facebook.com/100000000000001");
		}
	}

	/// <summary>
	/// Asks the Android PackageManager for the installed packages through the Unity JNI bridge and
	/// walks the list. It returns true at the first packageName equal to the argument and false if
	/// none matches. This works only on Android.
	/// </summary>
	private bool CheckPackageAppIsPresent(string package) {
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager");
		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
		
		
		int num = appList.Call<int>("size");
		for (int i = 0; i < num; i++) {
			AndroidJavaObject appinfo = appList.Call<AndroidJavaObject>("get",i);
			string packageName = appinfo.Get<string>("packageName");
			if (packageName.CompareTo(package)== 0) {
				return true;
			}
		}
		return false;
	}
	
	public void OpenURL(string url){
		// When usePredefinedURL is set, the url argument is ignored.
		if (usePredefinedURL) {
			Application.OpenURL (predefinedURL);
		} else {
			Application.OpenURL (url);
		}
	}
}
