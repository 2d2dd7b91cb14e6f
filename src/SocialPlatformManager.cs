using UnityEngine;

/// <summary>
/// The platform leaderboard.
/// </summary>
public class SocialPlatformManager : KeptSingleton<SocialPlatformManager>
{
    public string leaderboardID = "HighestScore";

    public void ReportHighestScore(int score)
    {
        Social.ReportScore(score, leaderboardID, success => { });
    }
}
