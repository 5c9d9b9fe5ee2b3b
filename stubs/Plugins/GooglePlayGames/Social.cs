// Stand-in for the engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a plain sign-in
// stand-in. There is no sign-in service, so the local user never becomes authenticated, reports call back
// false, score loads call back with no scores, and the UIs show nothing.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string userID { get; }
        string formattedValue { get; }
    }

    public interface ILocalUser
    {
        string id { get; }
        string userName { get; }
        Texture2D image { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        void ShowAchievementsUI();
    }

    /// <summary>A user that is never signed in: Authenticate answers false.</summary>
    public class LocalUser : ILocalUser
    {
        public string id => "0";
        public string userName => "";
        public Texture2D image => null;
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("[Social] sign-in: no sign-in service, not signed in");
            callback?.Invoke(false);
        }
    }

    /// <summary>The platform in use until another is activated; nothing reaches a service.</summary>
    public class Local : ISocialPlatform
    {
        readonly LocalUser user = new LocalUser();
        public ILocalUser localUser => user;
        public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);
        public void LoadScores(string leaderboardID, Action<IScore[]> callback) => callback?.Invoke(new IScore[0]);
        public void ShowAchievementsUI() { }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Present so that the callers' using directive resolves; the game calls nothing here.</summary>
    public class GameCenterPlatform : Local { }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) => Active.LoadScores(leaderboardID, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}
