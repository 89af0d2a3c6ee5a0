/*
 * Keeps one persistent object that sets up Google Play Games as the Social platform and starts
 * sign-in. It also offers static sign-in and online checks to the rest of the game. The first
 * instance to wake initializes and survives scene loads; any later copy destroys itself.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

public class PlayGameService : MonoBehaviour
{
    private static PlayGameService service;

    private const string SAVE_NAME = "Save_0";

    private void Awake()
    {
        if (service == null)
        {
            Initialize();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Initialize()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
                                                      .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        SignIn();
        service = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void SignIn(UnityAction callback = null)
    {
        // The callback runs whether authentication succeeded or failed, so callers must check
        // IsOnline themselves.
        Social.localUser.Authenticate(success => 
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    public static bool IsOnline()
    {
        return Social.localUser.authenticated;
    }
}
