// Stand-in for the GooglePlayGames plug-in: a plain sign-in stand-in. Activate makes it Social.Active;
// like the engine's local platform it never signs in, reports call back false and its UIs show nothing.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ?? (instance = new PlayGamesPlatform());

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void SignOut() { }
        public void ShowLeaderboardUI(string leaderboardId) { }
        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) => callback?.Invoke(false);
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>Present so that the callers' using directive resolves; the game builds no configuration.</summary>
    public class PlayGamesClientConfiguration
    {
    }
}
