/*
 * Wraps Google Play Games sign-in, achievements and one leaderboard in static methods over Unity's
 * Social API. InitGoole must run first, because it makes PlayGamesPlatform the active platform
 * that later casts rely on. Sign-in flows from LoginGPING through LoginBack into LoadScores, which
 * copies the local player's leaderboard value into RankManager.Rack. ShowLeader and SettingLoad
 * report that value back.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
/// <summary>
/// Groups constant id strings as static fields, read without creating an instance.
/// </summary>
public struct GoolePlayID
{
    public static string CH1CLEAR = "CggInNSo_nMQAhAB";
    public static string CH2CLEAR = "CggInNSo_nMQAhAC";
    public static string CH3CLEAR = "CggInNSo_nMQAhAD";
    public static string CH4CLEAR = "CggInNSo_nMQAhAE";
    public static string CH1CLEARALL = "CggInNSo_nMQAhAF";
    public static string CH2CLEARALL = "CggInNSo_nMQAhAG";
    public static string CH3CLEARALL = "CggInNSo_nMQAhAH";
    public static string CH4CLEARALL = "CggInNSo_nMQAhAI";
    public static string LV2 = "CggInNSo_nMQAhAJ";
    public static string LV3 = "CggInNSo_nMQAhAK";
    public static string LV4 = "CggInNSo_nMQAhAL";
    public static string LV5 = "CggInNSo_nMQAhAM";
    public static string LV6 = "CggInNSo_nMQAhAN";
    public static string LV7 = "CggInNSo_nMQAhAO";
    public static string InApp = "CgkIr5yrjd8TEAIQDg";
    public static string BUY6 = "CgkIsYWHue4IEAIQFA";
    public static string RANK600 = "CgkIsYWHue4IEAIQFg";
    public static string STAR200 = "CgkIsYWHue4IEAIQFQ";
}
public class GoolePlayManager : MonoBehaviour
{
    public static string FolderName = null;
    static bool LoginGP;
    static bool InitGP;
    static System.Action<bool> callbackA;
    static System.Action<bool> callbackB;
    static System.Action<bool> callbackC;
    static System.Action<bool> callbackD;
    static System.Action<IScore[]> scoresCallback;


    /// <summary>
    /// Calls end synchronously right after activation, so end must not be null. Because the flag is
    /// reset first, activation repeats on each call.
    /// </summary>
    public static void InitGoole(EndInit end)
    {
        LoginGP = false;
        if (!LoginGP)
        {
            PlayGamesPlatform.Activate();
            LoginGP = true;
            end();
        }

    }
    /// <summary>
    /// Starts sign-in only when no user is authenticated, and the result arrives later through
    /// LoginBack.
    /// </summary>
    public static void LoginGPING()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(LoginBack);
        }

    }
    /// <summary>
    /// Stores the outcome, then refreshes Rack whether or not sign-in succeeded.
    /// </summary>
    static void LoginBack(bool result)
    {
        LoginGP = result;
        LoadScores();
    }
    public static Texture2D GetImage()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.image;
        }
        return null;
    }
    public static string GetName()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.userName;
        }
        return null;
    }
    /// <summary>
    /// Casts Social.Active to PlayGamesPlatform, so it relies on InitGoole having run; otherwise
    /// the cast throws.
    /// </summary>
    public static void LoginOut()
    {
        if (Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).SignOut();
            LoginGP = false;
        }
    }
    public static void ShowActivet()
    {
        Social.ShowAchievementsUI();
    }
    public static void SettingLoad()
    {
        Social.ReportScore(RankManager.Rack, "CgkIsYWHue4IEAIQCw", (bool success) =>
        {
            if (success)
            {
            }
        });
    }
    /// <summary>
    /// Submits Rack and opens the leaderboard UI at once, without waiting for the submit callback,
    /// so the UI may not yet show the new value.
    /// </summary>
    public static void ShowLeader()
    {
        Social.ReportScore(RankManager.Rack, "CgkIsYWHue4IEAIQCw", (bool success) =>
        {
            if (success)
            {
            }
        });

        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("CgkIsYWHue4IEAIQCw");
    }
    /// <summary>
    /// Reporting 100 percent progress marks the achievement named _name as fully unlocked.
    /// </summary>
    public static void UnLock(string _name)
    {
        Social.ReportProgress(_name, 100f, (bool success) =>
        {
            Debug.Log(success);
        });
    }
    public static void UnLockIncer(string _name)
    {
        ((PlayGamesPlatform)Social.Active).IncrementAchievement(_name, 1, (bool success) =>
        {
            Debug.Log(success);
        });
    }


    /// <summary>
    /// Keeps the first entry whose userID matches the local user and parses its formatted text into
    /// Rack. If none matches, Rack stays unchanged. int.Parse throws on text such as "1,200".
    /// </summary>
    public static void LoadScores()
    {
        Social.LoadScores("CgkIsYWHue4IEAIQCw", (IScore[] scores) =>
        {
            if (scores.Length > 0)
            {
                foreach (IScore score in scores)
                {
                    if (score.userID == Social.localUser.id)
                    {
                        RankManager.Rack = int.Parse(score.formattedValue);
                        break;
                    }
                }
            }
            else
            {
                UnityEngine.Debug.Log("No scores loaded");
            }
        });
    }





}
