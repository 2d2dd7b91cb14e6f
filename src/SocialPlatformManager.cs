using UnityEngine;

/// <summary>
/// The platform leaderboard. Kept across scene loads; a second copy removes itself.
/// </summary>
public class SocialPlatformManager : MonoBehaviour
{
    public static SocialPlatformManager inst;

    public string leaderboardID = "HighestScore";

    private void Awake()
    {
        if (inst != null)
        {
            Destroy(gameObject);
            return;
        }
        inst = this;
        DontDestroyOnLoad(gameObject);
    }
    public void ReportHighestScore(int score)
    {
        Social.ReportScore(score, leaderboardID, success => { });
    }
}
