// Stand-ins for the Android plugins that ServiceManager calls: the Google Play connection and
// leaderboards, Google Analytics, Google Mobile Ads and the social share intent. No network:
// each call prints one line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new() {
    static T current;
    public static T instance { get { return current ?? (current = new T()); } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
    public void connect() { Console.WriteLine("[play] connect"); }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
    readonly SortedDictionary<string, int> best = new SortedDictionary<string, int>();

    public void submitScoreById(string leaderboardId, int score) {
        if (!best.TryGetValue(leaderboardId, out int old) || score > old) best[leaderboardId] = score;
        Console.WriteLine("[leaderboard] submit " + score + " to " + leaderboardId);
    }

    public void showLeaderBoardsUI() {
        Console.WriteLine("[leaderboard] all boards:" + string.Concat(best.Select(b => " " + b.Key + "=" + b.Value)));
    }

    public void showLeaderBoardById(string leaderboardId) {
        Console.WriteLine("[leaderboard] show " + leaderboardId + " best " + (best.TryGetValue(leaderboardId, out int score) ? score + "" : "none"));
    }
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics> {
    public void StartTracking() { Console.WriteLine("[analytics] start tracking"); }

    public void SendEvent(string category, string action, string label, int value) {
        Console.WriteLine("[analytics] event " + category + " " + action + " " + label + " " + value);
    }

    public void SendView(string screenName) { Console.WriteLine("[analytics] view " + screenName); }
}

public static class GoogleMobileAd {
    public static void Init() { Console.WriteLine("[ads] init"); }
    public static void LoadInterstitialAd() { Console.WriteLine("[ads] load interstitial"); }
    public static void ShowInterstitialAd() { Console.WriteLine("[ads] show interstitial"); }

    public static void StartInterstitialAd() {
        LoadInterstitialAd();
        ShowInterstitialAd();
    }
}

public static class AndroidSocialGate {
    public static void StartShareIntent(string caption, string message, Texture2D image, string facebookId) {
        Console.WriteLine("[share] " + caption + " | " + message.Replace("\n", "\\n") + " | image " + image.width + "x" + image.height);
    }
}
