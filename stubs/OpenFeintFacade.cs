// Stand-in for OpenFeint's Android facade (OpenFeint, a closed social-gaming service that cannot
// be had): Init logs in a local player; scores and achievements are kept and answered from what
// was submitted; the dashboard, leaderboard and achievement views and the in-game notifications
// are written to the log. Only the members that OpenFeintController calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OpenFeintFacade
{
    static bool initialized, loggedIn;
    static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
    static readonly List<string> unlocked = new List<string>();

    /// <summary>The service's state back to a fresh install (the host's part, for tests).</summary>
    public static void Reset() { initialized = loggedIn = false; scores.Clear(); unlocked.Clear(); }

    /// <summary>The achievements unlocked so far (the host's part, for the example and tests).</summary>
    public static IList<string> Unlocked { get { return unlocked.AsReadOnly(); } }

    public void Init(string appName, string key, string secret, string id, int flags)
    {
        initialized = true;
        loggedIn = true;
        Debug.Log("OpenFeint: local player logged in");
    }

    public bool isInitialized() { return initialized; }
    public bool isUserLoggedIn() { return loggedIn; }

    public void OpenDashboard() { Debug.Log("OpenFeint: dashboard"); }
    public void LaunchLeaderboards() { Debug.Log("OpenFeint: leaderboards"); }
    public void LaunchDashboardWithLeaderboardID(string leaderboardId) { Debug.Log("OpenFeint: leaderboard " + leaderboardId); }
    public void LaunchAchievements() { Debug.Log("OpenFeint: achievements"); }
    public void InGameNotification(string text, string icon) { Debug.Log("OpenFeint notification: " + text); }

    public void SubmitScore(string leaderboardId, long score)
    {
        if (!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
        scores[leaderboardId].Add(score);
    }

    public void UnlockAchievement(long achievementId)
    {
        if (!unlocked.Contains(achievementId.ToString())) unlocked.Add(achievementId.ToString());
    }

    public bool IsAchievementUnlocked(string achievementId) { return unlocked.Contains(achievementId); }

    public AndroidJavaObject GetHighScoresFromLeaderBoardId(string leaderboardId)
    {
        List<long> list;
        if (!scores.TryGetValue(leaderboardId, out list)) return null;
        return new AndroidJavaObject(list.OrderByDescending(s => s)
            .Select(s => (object)new Dictionary<string, object> { { "score", s } }).ToList());
    }

    public AndroidJavaObject GetAchievements()
    {
        return new AndroidJavaObject(unlocked
            .Select(a => (object)new Dictionary<string, object> { { "id", a }, { "isUnlocked", true } }).ToList());
    }
}

namespace UnityEngine
{
    // Stand-in for Unity's AndroidJavaObject, over the plain objects that the OpenFeint stand-in
    // hands back: a list answers "size" and "get", an entry's fields are read with Get.
    public class AndroidJavaObject
    {
        readonly object target;
        internal AndroidJavaObject(object target) { this.target = target; }

        /// <summary>
        /// This answers only "size" and "get" on a list. Unity's AndroidJavaObject calls any Java
        /// method by name.
        /// </summary>
        public T Call<T>(string methodName, object[] args)
        {
            List<object> list = (List<object>)target;
            object result;
            if (methodName == "size") result = list.Count;
            else if (methodName == "get") result = list[(int)args[0]];
            else throw new System.MissingMethodException("java.util.List", methodName);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(result);
            return (T)result;
        }

        public T Get<T>(string fieldName)
        {
            return (T)System.Convert.ChangeType(((Dictionary<string, object>)target)[fieldName], typeof(T));
        }
    }
}
