using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grows the scale once up to max, shrinks it back to min, then stops for good.
/// </summary>
public class Pounce : MonoBehaviour {

    public float speed = 0.02f;
    public float min = 1f;
    public float max = 1.2f;

    bool growing = true;
    bool pulsing = true;
    int reachedMax = 0;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

            if (pulsing)
            {

                // reachedMax keeps the stop check below from firing on the first frames, while still
                // growing from min.
                if (transform.localScale.x >= max)
                {
                    growing = false;
                    reachedMax = 1;
                }



                if (growing)

                {
                    // Steps are per frame, not per second, so the pulse speed depends on frame
                    // rate.
                    transform.localScale += new Vector3(speed, speed, 0f);
                }

                else
                {
                    transform.localScale -= new Vector3(speed, speed, 0f);
                }

                if (transform.localScale.x <= min && reachedMax == 1)
                {
                    // After this the object keeps whatever scale it ended on, which may sit
                    // slightly below min.
                    pulsing = false;

                }


            }
        }

    }
