using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grows the scale once up to max, shrinks it back to min, then stops for good.
/// </summary>
public class Pounce : MonoBehaviour {

    public float speed = 0.02f;
    public float min = 1f;
    public float max = 1.2f;

    bool ok = true;
    bool ok2 = true;
    int once = 0;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

            if (ok2)
            {

                // once records that max was reached, so the stop check below cannot fire on the
                // first frames while still growing from min.
                if (transform.localScale.x >= max)
                {
                    ok = false;
                    once = 1;
                }



                if (ok)

                {
                    // Steps are per frame, not per second, so the pulse speed depends on frame
                    // rate.
                    transform.localScale += new Vector3(speed, speed, 0f);
                }

                else
                {
                    transform.localScale -= new Vector3(speed, speed, 0f);
                }

                if (transform.localScale.x <= min && once == 1)
                {
                    // After this the object keeps whatever scale it ended on, which may sit
                    // slightly below min.
                    ok2 = false;

                }


            }
        }

    }
