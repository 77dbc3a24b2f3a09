/*
 * Runs one attempt of the hat game. Start picks a random hat, resets the "gameover" and "gameon"
 * flags, counts plays, carries over or restarts the score, and wires the buttons. Update then
 * polls the PlayerPrefs flags written by SwipeDetector and checkgame: both bottom flags set scores
 * a point and reopens swipe input by clearing "gameon". A "conti" flag, set after a fully watched
 * rewarded video, makes the reloaded scene keep the current score instead of starting over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gameController : MonoBehaviour {

    /// <summary>
    /// Makes the game-over sound play once per scene load, even though Update runs every frame.
    /// </summary>
    bool once;
    /// <summary>
    /// Best score cached in Start, before this attempt can raise bestscore.
    /// </summary>
    int best;

    public Button retry;
    public Button leader;
    public Button contin;
    public Button share;
    public Button bottle;

    public GameObject ins;
    public GameObject confetti;
    public GameObject strike;

    /// <summary>
    /// Start indexes this with Random.Range(0, 10), which yields 0 to 9, so all ten slots must be
    /// assigned.
    /// </summary>
    public GameObject[] hats = new GameObject[10];

    public Text curscore;
    public Text lastscore;
    public Text bestscore;
    public Text newbest;



    public AudioSource gameover;
    public AudioSource right;

    // Use this for initialization
    void Start () {

        int rand = Random.Range(0, 10);

        hats[rand].gameObject.SetActive(true);




        PlayerPrefs.SetInt("gameover", 0);
        PlayerPrefs.SetInt("gameon", 0);

        retry.gameObject.SetActive(false);



        PlayerPrefs.SetInt("games", PlayerPrefs.GetInt("games") + 1);

        // Shows an interstitial on every seventh load when no continue is pending and an ad is
        // ready; for example, the 14th load shows one and the 15th does not.
        if ((PlayerPrefs.GetInt("games") % 7 == 0) && (PlayerPrefs.GetInt("conti") == 0) && Advertisement.IsReady())
        {
            Advertisement.Show();

        }

        // Folds the previous attempt's score into bestscore before it is cached in best.
        if (PlayerPrefs.GetInt("lastscore") > PlayerPrefs.GetInt("bestscore"))
        {
            PlayerPrefs.SetInt("bestscore", PlayerPrefs.GetInt("lastscore"));
        }
        best = PlayerPrefs.GetInt("bestscore");



        // On a normal start, the previous score becomes last and the counter restarts at 0. After
        // a rewarded continue, curscore is kept, the flag is consumed, and the continue button is
        // struck out and disabled for this scene.
        if (PlayerPrefs.GetInt("conti") == 0)
        {
            PlayerPrefs.SetInt("lastscore", PlayerPrefs.GetInt("curscore"));
            PlayerPrefs.SetInt("curscore", 0);
        }
        else
        {
            PlayerPrefs.SetInt("conti", 0);
            strike.gameObject.SetActive(true);
            contin.enabled = false;
        }






        ins.SetActive(true);

        leader.onClick.AddListener(() =>
        {


            // When signed in, the button reports bestscore and opens the board. Otherwise it only
            // starts sign-in, so a second tap is needed to see the board.
            if (PlayerPrefs.GetInt("login") == 1)
            {

                Social.ReportScore(PlayerPrefs.GetInt("bestscore"), hatflip.leaderboard_hat_flip_challenge_2k17, (bool success) =>
                {
                });

    

                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(hatflip.leaderboard_hat_flip_challenge_2k17);

            }

            

            else
            {
              

                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                        PlayerPrefs.SetInt("login", 1);
                    else
                        PlayerPrefs.SetInt("login", 0);

                });




            }
            

        });

        retry.onClick.AddListener(() =>
        {
            Application.LoadLevel(Application.loadedLevel);
           

        });

        contin.onClick.AddListener(() =>
        {
    
            ShowRewardedAd();
        });

        bottle.onClick.AddListener(() =>
        {
           
            Application.OpenURL("market://details?id=com.RenleNix.BottleFlipChallenge");
        });

        share.onClick.AddListener(() =>
        {
            NativeShare nativeShare = new NativeShare();
            nativeShare.ShareScreenshotWithText("Hey, Beat my score "+PlayerPrefs.GetInt("bestscore")+ " at Hat Flip Challenge.\nDownload it http://www.renlenix.com/hatflipchallenge");
        });


        once = true;
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.R)) 
		{
			Application.LoadLevel (Application.loadedLevel);
		}

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit ();
		}

        // When the board touches both bottom triggers, the score rises by one, and the flags,
        // scoreup and gameon are cleared so SwipeDetector accepts the next swipe.
        if (PlayerPrefs.GetInt("br") == 1 && PlayerPrefs.GetInt("bl") == 1)
        {

            PlayerPrefs.SetInt("curscore", PlayerPrefs.GetInt("curscore") + 1);

            right.Play ();
            PlayerPrefs.SetInt("scoreup", 0);
            PlayerPrefs.SetInt("bl", 0);
            PlayerPrefs.SetInt("br", 0);
            PlayerPrefs.SetInt("gameon", 0);

        }


        // While a flip is in progress, the instruction object shrinks by 0.1 per frame and is
        // hidden once its x scale reaches zero.
        if (PlayerPrefs.GetInt("gameon") == 1)
        {



            ins.gameObject.transform.localScale -= new Vector3(0.1f, 0.1f, 0f);
            if (ins.transform.localScale.x <= 0)
            {
                ins.gameObject.SetActive(false);
            }
        }




        if (PlayerPrefs.GetInt("gameover") == 1)
        {
            retry.gameObject.SetActive(true);

            if (once)
            {
                gameover.Play();
                once = false;
            }
            // Compares with the best at this attempt's start, as checkgame has already copied this score into bestscore.
            if (best < PlayerPrefs.GetInt("curscore") && PlayerPrefs.GetInt("curscore") != 0)
            {
                newbest.gameObject.SetActive(true);


                confetti.SetActive(true);

            }
        }



		else
        {
            // A stored -1 is shown as 0.
            if (PlayerPrefs.GetInt("curscore") != -1)
            {
                curscore.text = "" + PlayerPrefs.GetInt("curscore");
            }


            else

            {
                curscore.text = "0";
            }
             lastscore.text = "LAST\n"+ PlayerPrefs.GetInt("lastscore");
            

        }

        // Updated every frame in both branches, so a best score written by checkgame shows at once
        // on the game-over screen.
        bestscore.text = "BEST\n" + PlayerPrefs.GetInt("bestscore");
        



    }



    /// <summary>
    /// Shows the rewarded placement only when it is ready; otherwise the tap does nothing.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a fully watched ad sets conti and reloads the scene, so Start keeps the
                // score; a skipped or failed ad leaves the game-over screen as it is.
                PlayerPrefs.SetInt("conti", 1);

                Application.LoadLevel(Application.loadedLevel);



                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
