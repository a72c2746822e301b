/*
 * Plays the game's scenes end to end through the static helpers of Play. Each test loads a scene
 * with chosen prefs, lets time pass with Wait, and clicks buttons or answers questions. It then
 * checks scene names, object positions, texts, PlayerPrefs and the one-line messages that the
 * service, sound and URL stubs print. Positions are measured on the 480x800 screen of the engine
 * stub, so 240 is the centre on x and 720 is one screen width to the right.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test for each job of the game, played through the player's scenes.</summary>
public class JobTests {
    /// <summary>
    /// These are the eight per-mode keys that the splash scene must create for every mode in the
    /// list below, including comingsoon.
    /// </summary>
    static readonly string[] Suffixes = { "_bestpoint", "_beststar", "_NewRecord", "_Retry", "_Lose", "_TimeOut", "_Enter", "_Unlocked" };

    [Fact]
    public void StartSeedsEveryKeyAndOpensSelectModeAfterOneSecond() {
        // The best of 7 stored before start must still read 7 after seeding, so seeding fills in
        // only the keys that are missing and resets none.
        Load("splash", prefs: ("quickplus_bestpoint", 7));
        Wait(0.5f);
        Assert.True(Printed("[play] connect") && Printed("[analytics] start tracking") && Printed("[ads] init"));
        foreach (string mode in new[] { "quickplus", "quicksubtract", "quickmultiply", "quicksort", "quickplus2", "quicksubtract2", "quickmultiply2", "quicksort2", "comingsoon" }) {
            foreach (string suffix in Suffixes) Assert.True(PlayerPrefs.HasKey(mode + suffix), mode + suffix);
        }
        Assert.Equal(7, Pref("quickplus_bestpoint"));
        Assert.True(PlayerPrefs.HasKey("OpenLeaderboard") && PlayerPrefs.HasKey("OpenCredit") && PlayerPrefs.HasKey("totalstar"));
        Assert.Equal("_", PlayerPrefs.GetString("nextscenename"));
        Assert.Equal(1, Pref("nextsceneparam1"));
        Assert.Equal("splash", Application.loadedLevelName);
        // 0.5 s plus 0.6 s goes past the one-second splash delay, so by now the scene has just
        // changed.
        Wait(0.6f);
        Assert.Equal("selectmode", Application.loadedLevelName);
    }

    [Fact]
    public void ModeSelectShowsStarsUnlocksAndComingSoon() {
        Load("selectmode", prefs: new[] { ("quickplus_beststar", 3), ("quicksubtract_beststar", 1), ("comingsoon_beststar", 5) });
        Wait(0.1f);
        // 3 + 1 = 4: the 5 stars stored for comingsoon are left out of the total.
        Assert.Equal("4", Text("TotalStar"));
        Assert.True(Find("Mode2").GetComponent<Button>().interactable);
        Assert.False(Find("Mode3").GetComponent<Button>().interactable);
        // With 4 stars in all, Mode3 stays locked and shows 6 as the stars it needs.
        Assert.Equal("6", Text("Mode3StarsNeeded"));
        // Three best stars on quickplus light Star1 to Star3 of Mode1 and leave Star4 locked.
        Assert.Equal("unlockedStar", Find("Mode1Star3").GetComponent<Image>().sprite.name);
        Assert.Equal("lockedStar", Find("Mode1Star4").GetComponent<Image>().sprite.name);
        Assert.Equal("Coming Soon", Text("Mode9Name"));
        Assert.False(Find("Mode9").GetComponent<Button>().interactable);
        // Loading the scene again must not send the unlock events again, so each is counted once.
        Engine.Load("selectmode");
        Wait(0.1f);
        Assert.Equal(1, Count("[analytics] event gameplay quickplus_Unlocked 1 1"));
        Assert.Equal(1, Count("[analytics] event gameplay quicksubtract_Unlocked 1 1"));
    }

    [Fact]
    public void ChoosingAModeShowsItsIntroAndOpensOnlyTheLastChosenScene() {
        Load("selectmode", prefs: ("quickplus_beststar", 3));
        Wait(0.1f);
        Click("Mode1");
        Wait(1);
        // 240 is half of the 480 screen width, so the intro panel is centred; after cancel it sits
        // one width further right, at 720.
        Assert.Equal(240, Find("IntroPanel").transform.position.x);
        Assert.StartsWith("Tell whether each sum", Text("IntroText"));
        Click("IntroCancel");
        Wait(1);
        Assert.Equal(720, Find("IntroPanel").transform.position.x);
        Assert.False(Find("IntroBackground").activeSelf);
        // Choosing Mode2 after cancelling Mode1 counts an entry only for quicksubtract and opens
        // the scene of the mode confirmed last.
        Click("Mode2");
        Wait(1);
        Click("IntroOK");
        Assert.Equal(2, Pref("nextsceneparam1"));
        Assert.Equal("quicksubtract", PlayerPrefs.GetString("nextscenemodename"));
        Assert.Equal(1, Pref("quicksubtract_Enter"));
        Assert.Equal(0, Pref("quickplus_Enter"));
        Wait(1);
        Assert.Equal("quickcalculate", Application.loadedLevelName);
        Wait(1.5f);
        // The minus sign in the question shows that the subtract mode reached the new scene.
        Assert.Contains(" - ", Text("Left"));
    }

    [Fact]
    public void CompareScoresARightAnswerAndEndsOnAWrongOne() {
        Load("quickcalculate", "quicksubtract", 2);
        Wait(1.5f);
        Assert.Contains(" - ", Text("Left"));
        // A right answer scores one point, and the wrong answer after it ends the round as a loss.
        Answer(true);
        Assert.Equal("1", Text("CurrentPoint"));
        Wait(1.5f);
        Answer(false);
        Wait(1.5f);
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.Equal(1, Pref("quicksubtract_Lose"));
    }

    [Fact]
    public void MissingOperandOffersThreeOptionsOneOfThemRight() {
        Load("quickcalculate2", "quickmultiply2", 3);
        Wait(1.5f);
        Assert.Contains(" x ", Text("Left"));
        Answer(true);
        Assert.Equal("1", Text("CurrentPoint"));
        Wait(1.5f);
        // The loss is counted as soon as the wrong option is chosen, with no wait.
        Answer(false);
        Assert.Equal(1, Pref("quickmultiply2_Lose"));
    }

    [Fact]
    public void SortScoresFourTapsInOrderAndEndsOnATapOutOfOrder() {
        Load("quicksort", "quicksort", 1);
        Wait(1.5f);
        Answer(true);
        Assert.Equal("1", Text("CurrentPoint"));
        // The trailing newline makes each check match a whole line, so melody1 cannot match a
        // longer name such as melody10.
        Assert.True(Printed("[sound] melody1\n") && Printed("[sound] melody2\n") && Printed("[sound] melody3\n"));
        Wait(1.5f);
        Answer(false);
        Assert.Equal(1, Pref("quicksort_Lose"));

        // The second sort mode scores a right answer the same way.
        Load("quicksort2", "quicksort2", 2);
        Wait(1.5f);
        Answer(true);
        Assert.Equal("1", Text("CurrentPoint"));
    }

    [Fact]
    public void TimerDrainsFromTheSecondQuestionAndEndsTheRoundAsATimeout() {
        Load("quickcalculate", "quickplus", 1);
        Wait(7);
        // Seven seconds into the first question the bar is still at its full width of 400, so the
        // timer does not run during that question.
        Assert.Equal(400, ((RectTransform)Find("TimeBar").transform).sizeDelta.x);
        Answer(true);
        Wait(3);
        // Three seconds into the second question the bar has partly drained and is strictly
        // between empty and full.
        Assert.InRange(((RectTransform)Find("TimeBar").transform).sizeDelta.x, 1, 399);
        Wait(3.5f);
        // 6.5 s after the right answer the round has ended as a timeout, and it is not also
        // counted as a loss.
        Assert.Equal(1, Pref("quickplus_TimeOut"));
        Assert.Equal(0, Pref("quickplus_Lose"));
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.True(Printed("[sound] timeout"));
    }

    [Fact]
    public void StarsLightDuringPlayAndScoreMarkersArePlacedAtGameOver() {
        Load("quickcalculate", "quickplus", 1);
        Wait(1.5f);
        // Star1 stays dark before each of the first five answers and is lit only after the fifth.
        for (int i = 0; i < 5; i++) {
            Assert.False(Find("Star1").activeSelf);
            Answer(true);
            Wait(1.5f);
        }
        Assert.True(Find("Star1").activeSelf);
        Assert.False(Find("Star2").activeSelf);
        Answer(false);
        Wait(2);
        Assert.Equal(1, Pref("quickplus_beststar"));
        Vector3 location = Find("StarLocation1").transform.position;
        Assert.Equal(location.x, Find("NewPointIndicator").transform.position.x);
        // The marker sits 50 above the first star's location, compared to three decimal places.
        Assert.Equal(location.y + 50, Find("NewPointIndicator").transform.position.y, 3);
    }

    [Fact]
    public void GameOverSavesANewRecordOrShowsTheSadFace() {
        Load("quickcalculate", "quickplus", 1);
        Wait(1.5f);
        // One right answer beats the stored best, so it counts as a new record, is submitted to
        // the plus mode's board and loads an interstitial ad.
        Answer(true);
        Wait(1.5f);
        Answer(false);
        Wait(2);
        Assert.Equal(1, Pref("quickplus_bestpoint"));
        Assert.Equal(1, Pref("quickplus_NewRecord"));
        Assert.True(Printed("[leaderboard] submit 1 to YOUR_LEADERBOARD_ID_PLUS_MASTERY"));
        Assert.True(Find("NewRecordEffect").activeSelf);
        Assert.True(Printed("[sound] newrecord") && Printed("[ads] load interstitial"));
        Assert.Equal("1", Text("NewPoint"));
        Assert.Equal("1", Text("BestPoint"));

        // With a stored best of 5, a score of 0 shows the sad face and tears, plays oldrecord and
        // shows the ad.
        Load("quickcalculate", "quickplus", 1, ("quickplus_bestpoint", 5));
        Wait(1.5f);
        Answer(false);
        Wait(2);
        Assert.Equal("pugSadFace", Find("PugFace").GetComponent<Image>().sprite.name);
        Assert.True(Find("Tears").activeSelf);
        Assert.True(Printed("[sound] oldrecord") && Printed("[ads] show interstitial"));
        Assert.Equal("5", Text("BestPoint"));
    }

    [Fact]
    public void RetryReloadsTheSceneAndHomeReturnsAfterTheRecordEffectShrinks() {
        Load("quickcalculate", "quickplus", 1);
        Wait(1.5f);
        Answer(false);
        Wait(2);
        GameObject before = Find("MainPanel");
        Click("Retry");
        Assert.Equal(1, Pref("quickplus_Retry"));
        Wait(1);
        // Retry builds the scene's objects anew, so the panel found afterwards is a different
        // object.
        Assert.NotSame(before, Find("MainPanel"));
        Assert.Equal("quickcalculate", Application.loadedLevelName);

        Wait(1.5f);
        Answer(true);
        Wait(1.5f);
        Answer(false);
        Wait(3);
        Click("Home");
        Wait(0.4f);
        // 0.4 s after Home the record effect is still shrinking, at a scale of 2.5, and the scene
        // has not changed yet; selectmode loads within the next second.
        Assert.Equal(2.5f, Find("NewRecordEffect").transform.localScale.x, 3);
        Assert.Equal("quickcalculate", Application.loadedLevelName);
        Wait(1);
        Assert.Equal("selectmode", Application.loadedLevelName);
    }

    [Fact]
    public void LeaderboardsOpenAllBoardsAndThisModesOwnBoard() {
        Load("selectmode");
        Wait(0.1f);
        Click("Leaderboards");
        // Opening the leaderboards is recorded as a flag in PlayerPrefs.
        Assert.Equal(1, Pref("OpenLeaderboard"));
        Assert.True(Printed("[leaderboard] all boards"));

        Load("quickcalculate2", "quicksubtract2", 2);
        Wait(1.5f);
        Answer(false);
        Wait(2);
        Click("Leaderboard");
        // The board shown at game over belongs to the mode that was played, here the id for
        // quicksubtract2.
        Assert.True(Printed("[leaderboard] show YOUR_LEADERBOARD_ID_SUBTRACT_ADVANCE"));
    }

    [Fact]
    public void ShareSendsTheScreenshotAndTheScore() {
        Load("quicksort", "quicksort", 1);
        Wait(1.5f);
        Answer(true);
        Wait(1.5f);
        Answer(false);
        Wait(2);
        Click("Share");
        Assert.True(Printed("I've just scored 1 in "));
        // 480x800 is the fixed screen size of the engine stub, so the shared texture is a
        // full-screen capture.
        Assert.True(Printed("| image 480x800"));
    }

    [Fact]
    public void PagesOpenTheRatePageFacebookAndAGivenURL() {
        Load("selectmode");
        Click("Rate");
        Assert.True(Printed("[url] https://apps.example/rate"));

        Load("credits");
        Click("FacebookPage");
        Assert.True(Printed("[url] https://www.facebook.com/"));
        UnityPlayer.currentActivity.getPackageManager().installedPackages.add(new PackageInfo("com.facebook.katana"));
        Click("FacebookPage");
        Assert.True(Printed("[url] fb://profile/"));
        Click("Website");
        Assert.True(Printed("[url] https://apps.example/more"));
        OpenPage page = Find("UIManager").GetComponent<OpenPage>();
        // With usePredefinedURL set, Website opens predefinedURL in place of its default page.
        page.predefinedURL = "https://apps.example/set";
        page.usePredefinedURL = true;
        Click("Website");
        Assert.True(Printed("[url] https://apps.example/set"));
    }

    [Fact]
    public void BackKeyQuitsReturnsOrEndsTheRound() {
        Load("credits");
        Wait(0.1f);
        // Held for six frames, as a finger holds it.
        Engine.Press(KeyCode.Escape, 6);
        Wait(0.2f);
        // On credits, Back returns to selectmode, and a second press there quits the app.
        Assert.Equal("selectmode", Application.loadedLevelName);
        Assert.False(Engine.HasQuit);
        Engine.Press(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(Engine.HasQuit);

        Load("quicksort", "quicksort", 1);
        Wait(1.5f);
        // Back during a sort round ends it as a timeout: the game-over panel shows, the timeout
        // sound plays and no loss is counted.
        Engine.Press(KeyCode.Escape);
        Wait(2);
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.True(Printed("[sound] timeout"));
        Assert.Equal(0, Pref("quicksort_Lose"));
    }

    [Fact]
    public void CreditsOpenThroughTheLoadingPanelAndSlideTheirPages() {
        Load("selectmode");
        Wait(1);
        Click("Credits");
        Assert.Equal(1, Pref("OpenCredit"));
        Wait(0.5f);
        // Half a second after the click the loading panel lies between the bottom and the top of
        // the 800-high screen, and after one second the credits scene has loaded.
        Assert.InRange(Find("LoadingPanel").transform.position.y, 0, 800);
        Wait(0.5f);
        Assert.Equal("credits", Application.loadedLevelName);
        Wait(0.1f);
        // The credit page is sized to the 480 screen width.
        Assert.Equal(480, ((RectTransform)Find("CreditPanel").transform).sizeDelta.x);
        Click("Links");
        Wait(1);
        // Links slides the credit page one width to the left, from 240 to -240, and brings the
        // links page to the centre; LinksBack reverses both moves.
        Assert.Equal(-240, Find("CreditPanel").transform.position.x);
        Assert.Equal(240, Find("LinksPanel").transform.position.x);
        Click("LinksBack");
        Wait(1);
        Assert.Equal(240, Find("CreditPanel").transform.position.x);
        Assert.Equal(720, Find("LinksPanel").transform.position.x);
        Click("Back");
        Assert.Equal("selectmode", Application.loadedLevelName);
    }

    [Fact]
    public void SoundsPlayForClicksAndRightAnswers() {
        Load("selectmode");
        Wait(0.1f);
        Click("Mode1");
        // A mode button plays the click sound once.
        Assert.Equal(1, Count("[sound] click"));

        Load("quickcalculate", "quickplus", 1);
        Wait(1.5f);
        Answer(true);
        Assert.Equal(1, Count("[sound] right"));
    }

    [Fact]
    public void ResetRecordTakesTheModesStarsOffTheTotal() {
        Load("quickcalculate", "quickplus", 1, ("quicksubtract_beststar", 2), ("totalstar", 3));
        Wait(1.5f);
        for (int i = 0; i < 5; i++) {
            Answer(true);
            Wait(1.5f);
        }
        Answer(false);
        Wait(2);
        Assert.Equal(1, Pref("quickplus_beststar"));
        Click("ResetRecord");
        // Reset takes this mode's 1 star off the stored total of 3, which leaves 2, and sets its
        // best star and best point to zero; selectmode then shows that total and Mode1's first
        // star locked.
        Assert.Equal(2, Pref("totalstar"));
        Assert.Equal(0, Pref("quickplus_beststar"));
        Assert.Equal(0, Pref("quickplus_bestpoint"));
        Click("Home");
        Wait(2);
        Assert.Equal("2", Text("TotalStar"));
        Assert.Equal("lockedStar", Find("Mode1Star1").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ServiceManagerReachesEveryService() {
        Load("splash");
        foreach (ServiceManager.Leaderboard board in System.Enum.GetValues(typeof(ServiceManager.Leaderboard))) {
            ServiceManager.SubmitScoreToLeaderboard(3, board);
        }
        // Earlier lines may repeat, so Distinct counts each board id once; the count of 8 means
        // the boards map to eight different ids.
        Assert.Equal(8, Output.ToString().Split('\n').Distinct().Count(l => l.StartsWith("[leaderboard] submit 3 to YOUR_LEADERBOARD_ID_")));
        // The string overload submits to any id, so board-a then shows its best of 4.
        ServiceManager.SubmitScoreToLeaderboard(4, "board-a");
        ServiceManager.ShowLeaderboardByID("board-a");
        ServiceManager.ShowAllLeaderboard();
        ServiceManager.StartInterstitialAd();
        ServiceManager.LoadInterstitialAd();
        ServiceManager.ShowInterstitialAd();
        ServiceManager.ShareScreenShotToFacebook("hello", new Texture2D(2, 3));
        ServiceManager.SendAnalyticsEventHit("c", "a", "l");
        ServiceManager.SendAnalyticsScreenHit("screen");
        Assert.True(Printed("[leaderboard] show board-a best 4"));
        Assert.True(Printed("[leaderboard] all boards:") && Printed(" board-a=4"));
        // StartInterstitialAd loads and shows once, and the two separate calls add one of each,
        // which gives two of each line.
        Assert.Equal(2, Count("[ads] load interstitial"));
        Assert.Equal(2, Count("[ads] show interstitial"));
        // The text passed in becomes the message field of the share line, between the caption and
        // the image size.
        Assert.True(Printed("| hello | image 2x3"));
        // The three-argument event is sent with a value of 1.
        Assert.Equal(1, Count("[analytics] event c a l 1"));
        Assert.Equal(1, Count("[analytics] view screen"));
    }
}
