/*
 * Trigger script shared by several colliders; the object's own name decides its role when the
 * collider named "board" touches it. Staying in either game-over trigger ends the attempt and
 * writes the last and best scores to PlayerPrefs. Entering and leaving the two bottom triggers
 * raises and lowers the "bl" and "br" flags that gameController needs both set to award a point.
 */
using UnityEngine;

public class checkgame : MonoBehaviour {


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D col)
    {


        if (col.name == "board")
        {



            if (this.name == "GAMEOVERTrigger_left" || this.name == "GAMEOVERTrigger_right")
            {
                PlayerPrefs.SetInt("gameover", 1);

                // A curscore of -1 is recorded as a last score of 0.
                if (PlayerPrefs.GetInt("curscore") != -1)
                {
                    PlayerPrefs.SetInt("lastscore", PlayerPrefs.GetInt("curscore"));
                }

                else

                    PlayerPrefs.SetInt("lastscore", 0);

                // Because this runs on every physics step while the board stays in the trigger,
                // the best score is already raised before gameController's Update checks for a new
                // best.
                if (PlayerPrefs.GetInt("lastscore") > PlayerPrefs.GetInt("bestscore"))
                {
                    PlayerPrefs.SetInt("bestscore", PlayerPrefs.GetInt("lastscore"));
                }



            }


        }

       
        }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.name == "board" )
        {
            if (this.name == "trigger_bottom_left")
            {
                PlayerPrefs.SetInt("bl", 1);

            }

            if (this.name == "trigger_bottom_right")
            {
                PlayerPrefs.SetInt("br", 1);

            }



        }



    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.name == "board" )
        {
            if (this.name == "trigger_bottom_left")
            {
                PlayerPrefs.SetInt("bl", 0);

            }

            if (this.name == "trigger_bottom_right")
            {
                PlayerPrefs.SetInt("br", 0);

            }



        }



    }

}
