// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform, its BasicApi namespace and the
// sign-in script vGPGS_LoginScript): no service here; it keeps what was reported, answers each
// call-back (success only while signed in) and prints the screen that would open.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public readonly Dictionary<string, double> reported = new Dictionary<string, double>();

        void Report(string id, double value, bool add, Action<bool> callback)
        {
            if (vGPGS_LoginScript.isConnected)
                reported[id] = add && reported.ContainsKey(id) ? reported[id] + value : value;
            callback(vGPGS_LoginScript.isConnected);
        }

        public void ReportScore(long score, string board, Action<bool> callback) { Report(board, score, false, callback); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Report(achievementID, progress, false, callback); }
        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { Report(achievementID, steps, true, callback); }
        public void ShowLeaderboardUI(string board) { Console.WriteLine("Google Play: leaderboard " + board + " shown"); }
        public void ShowAchievementsUI() { Console.WriteLine("Google Play: achievements shown"); }
    }
}

namespace GooglePlayGames.BasicApi
{
    // Only named by a using directive in the game's scripts.
    internal static class Namespace { }
}

public static class vGPGS_LoginScript
{
    public static bool isConnected;
}
