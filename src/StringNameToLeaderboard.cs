/*
 * Turns a mode name into the Leaderboard value used by ServiceManager's enum overloads. The
 * "quick" names map to the basic boards, and the same names ending in 2 map to the advanced
 * boards. Any other string falls back to PerfectSort.
 */
using UnityEngine;

public class StringNameToLeaderboard : MonoBehaviour {
    public ServiceManager.Leaderboard GetLeaderboard(string gameMode) {
        switch (gameMode) {
            default: return ServiceManager.Leaderboard.PerfectSort;

            case "quickplus": return ServiceManager.Leaderboard.PlusMastery;
            case "quickmultiply": return ServiceManager.Leaderboard.SwiftMultiply;
            case "quicksubtract": return ServiceManager.Leaderboard.HyperSubtract;
            case "quicksort": return ServiceManager.Leaderboard.PerfectSort;

            case "quickplus2": return ServiceManager.Leaderboard.PlusAdvance;
            case "quicksubtract2": return ServiceManager.Leaderboard.SubtractAdvance;
            case "quickmultiply2": return ServiceManager.Leaderboard.MultiplyAdvance;
            case "quicksort2": return ServiceManager.Leaderboard.SortAdvance;
        }
    }
}
