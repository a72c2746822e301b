/*
 * xUnit facts that load real scenes through Play and call the components they hold directly. They
 * cover star thresholds, the ranges of random question numbers sampled many times, best-point
 * records and leaderboard submission seen through PlayerPrefs and captured console lines, the
 * mode-to-leaderboard mapping, the sounds for a timeout against a wrong option, and leap-step
 * growth. Each test begins with Load, so prefs and output start fresh.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Play;
using Board = ServiceManager.Leaderboard;

/// <summary>The rules the jobs rest on, through the scripts as the scenes hold them.</summary>
public class RuleTests {
    [Fact]
    public void GetStarGivesTheStarsOfEachThresholdsEdges() {
        Load("quickcalculate", "quickplus", 1);
        CountStar countStar = Find("ConfigStar").GetComponent<CountStar>();
        // Points sit at each side of the thresholds 5, 10, 20, 40 and 80; 1000 shows five stars is
        // the top.
        int[] points = { 0, 4, 5, 9, 10, 19, 20, 39, 40, 79, 80, 1000 };
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 }, points.Select(countStar.GetStar));
    }

    static (int min, int max) Spread(System.Func<int> draw) {
        // 3000 draws make reaching both ends of a small range very likely, which the exact
        // asserted bounds rely on.
        int[] values = Enumerable.Range(0, 3000).Select(_ => draw()).ToArray();
        return (values.Min(), values.Max());
    }

    [Fact]
    public void QuestionNumbersGrowWithTheScore() {
        Load("quickcalculate", "quickplus", 1);
        RandomNumber random = Find("UIManager").GetComponent<RandomNumber>();
        Assert.Equal((26, 34), Spread(() => random.CreateRandomNumber(10, 50, 10, 10)));
        Assert.Equal((90, 109), Spread(() => random.GetRandomedResult(100, 30)));
        // 25 / 10 rounds half to even, to 2.
        Assert.Equal((92, 107), Spread(() => random.GetRandomedResult(100, 25)));
    }

    [Fact]
    public void SortNumbersGrowWithTheScore() {
        Load("quicksort", "quicksort", 1);
        RandomSort sort = Find("UIManager").GetComponent<RandomSort>();
        Assert.Equal((10, 19), Spread(() => sort.RandomAscendingFirst(40, 50, 10, 10)));
        Assert.Equal((101, 107), Spread(() => sort.RandomAscendingNext(100, 25)));
    }

    [Fact]
    public void APointRecordIsSavedCountedAndSubmittedOnlyWhenBeaten() {
        // Seeding a best of 5 makes 5 a tie, which must not count, and 6 a beat.
        Load("quickcalculate", "quickplus2", 1, ("quickplus2_bestpoint", 5));
        // Runs scene frames before the record manager is called directly.
        Wait(0.1f);
        RecordManager record = Find("UIManager").GetComponent<RecordManager>();
        record.ProcessPointRecord(5);
        Assert.False(record.hasNewRecord);
        Assert.Equal(0, Pref("quickplus2_NewRecord"));
        // The leaderboard submit is observed only through its console line.
        Assert.False(Printed("[leaderboard] submit"));
        record.ProcessPointRecord(6);
        Assert.True(record.hasNewRecord);
        Assert.Equal(6, Pref("quickplus2_bestpoint"));
        Assert.Equal(1, Pref("quickplus2_NewRecord"));
        Assert.True(Printed("[leaderboard] submit 6 to YOUR_LEADERBOARD_ID_PLUS_ADVANCE"));
    }

    [Fact]
    public void EveryModeNameMapsToItsLeaderboard() {
        Load("quickcalculate", "quickplus", 1);
        // "unknown" checks the fallback to PerfectSort; both components must give the same board
        // for every key.
        var boards = new Dictionary<string, Board> {
            { "quickplus", Board.PlusMastery }, { "quicksubtract", Board.HyperSubtract },
            { "quickmultiply", Board.SwiftMultiply }, { "quicksort", Board.PerfectSort },
            { "quickplus2", Board.PlusAdvance }, { "quicksubtract2", Board.SubtractAdvance },
            { "quickmultiply2", Board.MultiplyAdvance }, { "quicksort2", Board.SortAdvance },
            { "unknown", Board.PerfectSort },
        };
        RecordManager record = Find("UIManager").GetComponent<RecordManager>();
        StringNameToLeaderboard names = Find("UIManager").GetComponent<StringNameToLeaderboard>();
        foreach (var pair in boards) {
            Assert.Equal(pair.Value, record.GetLeaderboard(pair.Key));
            Assert.Equal(pair.Value, names.GetLeaderboard(pair.Key));
        }
    }

    [Fact]
    public void EquationTimeoutAndWrongOptionPlayTheirOwnSounds() {
        Load("quickcalculate2", "quickplus2", 1);
        // A right answer followed by 7.5 s must time out the next question: one timeout sound, no
        // wrong sound, and Lose stays 0.
        Wait(1.5f);
        Answer(true);
        Wait(7.5f);
        Assert.Equal(1, Count("[sound] timeout"));
        Assert.Equal(0, Count("[sound] wrong"));
        Assert.Equal(0, Pref("quickplus2_Lose"));

        // Reloading resets output and prefs, so the counts below start from zero.
        Load("quickcalculate2", "quickplus2", 1);
        Wait(1.5f);
        Answer(false);
        Assert.Equal(1, Count("[sound] wrong"));
        Assert.Equal(0, Count("[sound] timeout"));
        Assert.Equal(1, Pref("quickplus2_Lose"));
    }

    [Fact]
    public void LeapStepGrowsFromTheBaseStepEachRound() {
        Load("quickcalculate", "quickplus", 1);
        // The three generators are added to a new object, with leapStep set to 5 before any frame
        // runs.
        UnityEngine.GameObject holder = new UnityEngine.GameObject("Random");
        PlusRandom plus = holder.AddComponent<PlusRandom>();
        SubtractRandom subtract = holder.AddComponent<SubtractRandom>();
        MultiplyRandom multiply = holder.AddComponent<MultiplyRandom>();
        plus.leapStep = subtract.leapStep = multiply.leapStep = 5;
        Wait(0.1f);
        plus.RandomA(20);
        plus.GetRandomedResult(100, 20);
        plus.RandomA(20);
        subtract.RandomA(20);
        subtract.GetRandomedResult(100, 20);
        subtract.RandomA(20);
        multiply.RandomA(20);
        multiply.GetRandomedResult(100, 20);
        multiply.RandomA(20);
        // From the base of 5, two RandomA calls with a result between them leave each generator's
        // step at 9.
        Assert.Equal(new[] { 9, 9, 9 }, new[] { plus.leapStep, subtract.leapStep, multiply.leapStep });
        // The spread of a shown result is the score over the grown step plus the base step.
        Assert.Equal((93, 106), Spread(() => plus.GetRandomedResult(100, 20)));
    }
}
