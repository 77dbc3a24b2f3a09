/*
 * Startup scene: initialises and activates Play Games with a default configuration, starts
 * sign-in, and loads the "hatflip" scene without waiting. The sign-in callback later stores 1 or 0
 * in the "login" key that gameController's leaderboard button reads.
 */
using UnityEngine;

using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class splashController : MonoBehaviour {
    // Use this for initialization
    void Start () {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
                PlayerPrefs.SetInt("login", 1);
            else
                PlayerPrefs.SetInt("login", 0);
        });

        Application.LoadLevel("hatflip");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
