/*
 * Static front for the platform services the game uses. Init connects to Google Play, starts
 * Google Analytics tracking and initialises mobile ads, and the other methods forward calls to
 * those plugins. Leaderboard calls accept either a raw ID string or a Leaderboard enum value; a
 * switch maps the enum value to its Android ID constant, then the same GooglePlayManager methods
 * are called. Sharing goes through the Android share intent, and the analytics calls send events
 * or screen views. GameInit.Start calls Init when its scene starts.
 */
using UnityEngine;

public class ServiceManager : MonoBehaviour {
    #region Leaderboard
    /// <summary>
    /// One value per leaderboard. StringNameToLeaderboard maps mode names onto these values, and
    /// both enum switches below map them to the Android ID constants.
    /// </summary>
    public enum Leaderboard {
        PerfectSort,
        PlusMastery,
        SwiftMultiply,
        HyperSubtract,
        PlusAdvance,
        MultiplyAdvance,
        SubtractAdvance,
        SortAdvance
    };

    /// <summary>
    /// Android leaderboard IDs, which the enum switches pass to GooglePlayManager.
    /// </summary>
    public const string androidLeaderboardPerfectSort = "YOUR_LEADERBOARD_ID_PERFECT_SORT";
    public const string androidLeaderboardPlusMastery = "YOUR_LEADERBOARD_ID_PLUS_MASTERY";
    public const string androidLeaderboardSwiftMultiply = "YOUR_LEADERBOARD_ID_SWIFT_MULTIPLY";
    public const string androidLeaderboardHyperSubtract = "YOUR_LEADERBOARD_ID_HYPER_SUBTRACT";
    public const string androidLeaderboardPlusAdvance = "YOUR_LEADERBOARD_ID_PLUS_ADVANCE";
    public const string androidLeaderboardMultiplyAdvance = "YOUR_LEADERBOARD_ID_MULTIPLY_ADVANCE";
    public const string androidLeaderboardSubtractAdvance = "YOUR_LEADERBOARD_ID_SUBTRACT_ADVANCE";
    public const string androidLeaderboardSortAdvance = "YOUR_LEADERBOARD_ID_SORT_ADVANCE";

    /// <summary>
    /// iOS leaderboard IDs, one per Leaderboard value, in the same order as the Android constants.
    /// </summary>
    public const string iosLeaderboardPerfectSort = "co.drasato.pugninja.perfectsort";
    public const string iosLeaderboardPlusMastery = "co.drasato.pugninja.plusmastery";
    public const string iosLeaderboardSwiftMultiply = "co.drasato.pugninja.swiftmultiply";
    public const string iosLeaderboardHyperSubtract = "co.drasato.pugninja.hypersubtract";
    public const string iosLeaderboardPlusAdvance = "co.drasato.pugninja.plusadvance";
    public const string iosLeaderboardMultiplyAdvance = "co.drasato.pugninja.multiplyadvance";
    public const string iosLeaderboardSubtractAdvance = "co.drasato.pugninja.subtractadvance";
    public const string iosLeaderboardSortAdvance = "co.drasato.pugninja.sortadvance";
    #endregion

    // Use this for initialization
    public static void Init () {
        // Connects to Google Play through the plugin's singleton; the leaderboard calls below go
        // through GooglePlayManager.
        SA_Singleton<GooglePlayConnection>.instance.connect();

        // Starts the analytics tracking that SendAnalyticsEventHit and SendAnalyticsScreenHit then
        // send through.
        AndroidGoogleAnalytics.instance.StartTracking();

        GoogleMobileAd.Init ();
    }

    // INTERSTITIAL AD
    public static void StartInterstitialAd() {
        // The three interstitial wrappers forward straight to GoogleMobileAd; callers decide when
        // to load and when to show.
        GoogleMobileAd.StartInterstitialAd();
    }

    public static void LoadInterstitialAd() {
        GoogleMobileAd.LoadInterstitialAd();
    }

    public static void ShowInterstitialAd() {
        GoogleMobileAd.ShowInterstitialAd();
    }

    // LEADERBOARD SERVICE
    #region Leaderboard

    public static void SubmitScoreToLeaderboard (int score, string leaderboardID) {
        // This raw-ID overload passes the ID through unchanged, so the ID must already be the
        // platform's leaderboard ID.
        GooglePlayManager.instance.submitScoreById(leaderboardID, score);
    }

    public static void SubmitScoreToLeaderboard (int score, Leaderboard leaderboard) {
        // Maps each enum value to its Android ID. Every one of the eight values has a case, so
        // only an int cast outside the enum's range submits nothing.
        switch (leaderboard) {
            case Leaderboard.HyperSubtract: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardHyperSubtract, score);
                    break;
                }
            case Leaderboard.MultiplyAdvance: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardMultiplyAdvance, score);
                    break;
                }
            case Leaderboard.PerfectSort: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardPerfectSort, score);
                    break;
                }
            case Leaderboard.PlusAdvance: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardPlusAdvance, score);
                    break;
                }
            case Leaderboard.PlusMastery: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardPlusMastery, score);
                    break;
                }
            case Leaderboard.SortAdvance: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardSortAdvance, score);
                    break;
                }
            case Leaderboard.SubtractAdvance: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardSubtractAdvance, score);
                    break;
                }
            case Leaderboard.SwiftMultiply: {
                    GooglePlayManager.instance.submitScoreById(androidLeaderboardSwiftMultiply, score);
                    break;
                }
        }
    }

    public static void ShowLeaderboardByID (string leaderboardID) {
        // Opens a single board by its raw ID; the enum overload below routes into this method.
        GooglePlayManager.instance.showLeaderBoardById(leaderboardID);
    }

    /// <summary>
    /// Opens the board of a Leaderboard value, mapped to its Android ID as SubmitScoreToLeaderboard
    /// maps it.
    /// </summary>
    public static void ShowLeaderboardByID (Leaderboard leaderboard) {
        switch (leaderboard) {
            case Leaderboard.HyperSubtract: ShowLeaderboardByID(androidLeaderboardHyperSubtract); break;
            case Leaderboard.MultiplyAdvance: ShowLeaderboardByID(androidLeaderboardMultiplyAdvance); break;
            case Leaderboard.PerfectSort: ShowLeaderboardByID(androidLeaderboardPerfectSort); break;
            case Leaderboard.PlusAdvance: ShowLeaderboardByID(androidLeaderboardPlusAdvance); break;
            case Leaderboard.PlusMastery: ShowLeaderboardByID(androidLeaderboardPlusMastery); break;
            case Leaderboard.SortAdvance: ShowLeaderboardByID(androidLeaderboardSortAdvance); break;
            case Leaderboard.SubtractAdvance: ShowLeaderboardByID(androidLeaderboardSubtractAdvance); break;
            case Leaderboard.SwiftMultiply: ShowLeaderboardByID(androidLeaderboardSwiftMultiply); break;
        }
    }

    public static void ShowAllLeaderboard () {
        // Opens the list of all leaderboards rather than a single board.
        GooglePlayManager.instance.showLeaderBoardsUI();
    }

    #endregion

    public static void ShareScreenShotToFacebook(string message, Texture2D image) {
        // Despite the method's name, this opens the general Android share intent with a fixed
        // title, the given message and the screenshot texture.
        AndroidSocialGate.StartShareIntent("Pug Ninja - Math Challenges", message, image, string.Empty);
    }

    #region Analytics
    public static void SendAnalyticsEventHit(string eventCategory, string eventAction, string eventLabel, int value=1) {
        // value defaults to 1. Callers in this code pass the running count as the label, so a
        // fifth retry sends the label "5" with a value of 1.
        AndroidGoogleAnalytics.instance.SendEvent(eventCategory, eventAction, eventLabel, value);
    }

    public static void SendAnalyticsScreenHit(string screenName) {
        // Reports a view of the screen named screenName.
        AndroidGoogleAnalytics.instance.SendView(screenName);
    }
    #endregion
}
