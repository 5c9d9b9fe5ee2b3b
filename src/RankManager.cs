/*
 * Stores Rack, a static score that the leaderboard calls read and write.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.GameCenter;

public class RankManager : MonoBehaviour
{

    public static int Rack;

}
