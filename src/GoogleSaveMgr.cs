using UnityEngine;

/// <summary>
/// Signs in to the games service through GoolePlayManager (activating it first) and reports whether
/// the local user is signed in afterwards.
/// </summary>
public class GoogleSaveMgr : MonoBehaviour
{
    public static void Init(EndLogin callback)
    {
        GoolePlayManager.InitGoole(() =>
        {
            GoolePlayManager.LoginGPING();
            if (callback != null)
            {
                callback(Social.localUser.authenticated);
            }
        });
    }
}
