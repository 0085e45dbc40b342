/*
 * Wraps Unity's Social API and the Google Play Games platform in static calls that post scores,
 * complete, reveal or step achievements, and open the leaderboard and achievement screens. Each
 * reporting call returns at once, and its callback later writes a success or failure message into
 * one of four shared static strings. Those strings start as "Not Used" and go back to that when
 * DebugRefresh runs. Connection state is read from vGPGS_LoginScript rather than held here.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class _GoogleService : MonoBehaviour
{
    /// <summary>
    /// Each string is overwritten by whichever callback of its kind finishes last, so it holds only
    /// the latest result.
    /// </summary>
    public static string _scoreSubmit = "Not Used";
    public static string _unlockAch = "Not Used";
    public static string _showlockedAch = "Not Used";
    public static string _incAch = "Not Used";

    public static void SubmitScore(int Score, string LeaderBoardID)
    {

        Social.ReportScore(Score, LeaderBoardID, (bool success) =>
        {
            if (success)
            {
                // The submitted value is appended so the message shows which score went through.
                _scoreSubmit = "Score Submit Successful " + Score;
            }
            else
            {
                _scoreSubmit = "Score Submit UnSuccessful :ERROR:";
            }
        });

    }

    public static void UnlockAchievement(string AchievementID)
    {
        // A progress value of 100.0 marks the achievement as fully complete.
        Social.ReportProgress(AchievementID, 100.0, (bool success) =>
        {
            if (success)
            {
            
                    _unlockAch = "Achievement UnLock Successful";
            }
            else
            {
                _unlockAch = "Achievement UnLock UnSuccessful";
            }
        });
    }

    public static void ShowLockedAchievement(string AchievementID)
    {
        // A progress of 0.0 is reported instead of 100.0, so this call does not complete the
        // achievement.
        Social.ReportProgress(AchievementID, 0.0, (bool success) =>
        {
            if (success)
            {
                _showlockedAch = "Show Locked Achievement Successful";

            }
            else
            {
                _showlockedAch = "Show Locked Achievement UnSuccessful";
            }
        });
    }

    public static void IncrementalAchievement(int steps, string AchievementID)
    {
        // This goes through PlayGamesPlatform directly because Social.ReportProgress takes a
        // percentage, not a step count.
        PlayGamesPlatform.Instance.IncrementAchievement(AchievementID, steps, (bool success) =>
        {
            if (success)
            {
                _incAch = "Incremental Achievement Successful. Steps: " + steps;
            }
            else
            {
                _incAch = "Incremental Achievement UnSuccessful :ERROR:";
            }
        });
    }

    public static void ShowLeaderBoard(string LeaderBoardID)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(LeaderBoardID);
    }

    public static void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public static bool isConnected()
    {
        // The flag is owned by the login script, and none of the reporting methods here check it
        // before calling.
        return vGPGS_LoginScript.isConnected;

    }

    /// <summary>
    /// Clearing all four strings lets results from later callbacks be told apart from earlier ones.
    /// </summary>
    public static void DebugRefresh()
    {
        _scoreSubmit = "Not Used";
        _unlockAch = "Not Used";
        _showlockedAch = "Not Used";
        _incAch = "Not Used";
    }
}
