// Stand-ins for the online services: the online database (OnlineDatabase), the platform
// leaderboard (Social.ReportScore) and the ad network (Advertisement). All in memory; nothing
// leaves the machine, and the ad network shows nothing and reports each ad as watched to the end.
using System;
using System.Collections.Generic;

/// <summary>Values kept by path, as the online database keeps them.</summary>
public static class OnlineDatabase
{
    public static readonly Dictionary<string, object> Values = new Dictionary<string, object>();
    public static void Set(string path, object value) => Values[path] = value;
    public static object Get(string path) => Values.TryGetValue(path, out object value) ? value : null;
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Each leaderboard's best score.</summary>
        public static readonly Dictionary<string, long> Boards = new Dictionary<string, long>();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!Boards.TryGetValue(board, out long best) || score > best) Boards[board] = score;
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Finished);
    }
}
