/*
 * Holds one constant leaderboard identifier string in a static class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LeaderBoardBM
{
    public const string leaderboard_breakmi_leaderboard = "YOUR_LEADERBOARD_ID";
}
