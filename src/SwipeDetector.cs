/*
 * Reads a swipe and, on an upward flick, launches the target Rigidbody2D with torque and force
 * scaled by the swipe's vertical length. Update pins the target to x 17 while the game is not
 * over, and calls DetectSwipe only while the PlayerPrefs keys "gameover" and "gameon" are both 0.
 * An accepted up swipe sets "gameon" to 1, which stops detection until gameController registers a
 * landing and clears it. MouseSwipe is a mouse-driven variant with the same 300-pixel vertical
 * threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeDetector : MonoBehaviour {

    /// <summary>
    /// Press position is a field because Began and Ended arrive on different frames.
    /// </summary>
    private Vector2 _firstPressPos;
    private Vector2 _secondPressPos;
    private Vector2 _currentSwipe;
    public Rigidbody2D target;
    /// <summary>
    /// Keeps the raw pixel delta, because _currentSwipe is normalized in place before the direction
    /// tests and the force needs the unnormalized length.
    /// </summary>
    Vector2 _currentSwipetemp = new Vector2();
    public Text test;

    /// <summary>
    /// Static, so it can be read without a reference to this component; this class writes it only
    /// when it rejects a tap.
    /// </summary>
    public static Swipe SwipeDirection;
    /// <summary>
    /// In screen pixels; a touch that moves less than this between Began and Ended counts as a tap.
    /// </summary>
    public float MinSwipeLength = 5f;

    public AudioSource slide;

    // Update is called once per frame
    void Update()
    {

        // Each frame resets x to 17 and z to 0, so physics can still move and spin the target but
        // only its height survives.
        if (PlayerPrefs.GetInt("gameover") == 0)
        {
            target.transform.localPosition = new Vector3(17f, target.transform.localPosition.y, 0f);

        }


        // gameon stays 1 from an accepted up swipe until gameController sees both bottom triggers
        // hit, so a second flick cannot be applied while the first is in progress.
        if (PlayerPrefs.GetInt("gameover") == 0 && PlayerPrefs.GetInt("gameon")==0)
        {

          DetectSwipe();
        }





    }





    /// <summary>
    /// Mouse counterpart of DetectSwipe. Unlike it, this has no minimum-length check, sets scoreup
    /// to 1 on every release, classifies with bands of plus or minus 0.5 on the normalized vector
    /// instead of dot products, and applies torque y/8 with force y*1.8.
    /// </summary>
    public void MouseSwipe()
    {
        // Clears the bottom-trigger flags, which gameController needs both set at once to award a
        // point.
        PlayerPrefs.SetInt("bl", 0);
        PlayerPrefs.SetInt("br", 0);
        if (Input.GetMouseButtonDown(0))
        {

            _firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            PlayerPrefs.SetInt("scoreup", 1);

            _secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            _currentSwipe = new Vector2(_secondPressPos.x - _firstPressPos.x, _secondPressPos.y - _firstPressPos.y);

            _currentSwipetemp = _currentSwipe;

            Debug.Log("X:" + _currentSwipetemp.x + "\nY:" + _currentSwipetemp.y);
            test.text = "" + _currentSwipetemp.y;

            // Only a raw vertical delta above 300 pixels is classified; for example (50, 400)
            // passes, while (50, 250) only updates the debug text.
            if (_currentSwipetemp.y > 300)
            {
                _currentSwipe.Normalize();



                // swipe upwards
                if (_currentSwipe.y > 0 && _currentSwipe.x > -0.5f && _currentSwipe.x < 0.5f)

                {


                    PlayerPrefs.SetInt("gameon", 1);



                    // A 400-pixel upward swipe gives torque 400/8 = 50 and a force of 400*1.8 =
                    // 720 along this object's up vector.
                    target.AddTorque(_currentSwipetemp.y / 8);
                    target.AddForce(transform.up * _currentSwipetemp.y * 1.8f);

                    slide.Play();
                    Debug.Log("up swipe");



                }
                // swipe down
                if (_currentSwipe.y < 0 && _currentSwipe.x > -0.5f && _currentSwipe.x < 0.5f)
                {
                    slide.Play();
                    Debug.Log("down swipe");
                }
                // swipe left
                if (_currentSwipe.x < 0 && _currentSwipe.y > -0.5f && _currentSwipe.y < 0.5f)
                {
                    slide.Play();
                    Debug.Log("left swipe");
                }
                // swipe right
                if (_currentSwipe.x > 0 && _currentSwipe.y > -0.5f && _currentSwipe.y < 0.5f)
                {
                    slide.Play();
                    Debug.Log("right swipe");
                }
            }


        }
    }








    /// <summary>
    /// Reads touch 0 only. Began stores the start point; Ended builds the delta, rejects taps, and
    /// for a vertical delta above 300 tests the normalized direction against the
    /// GetCardinalDirections vectors in an else-if chain, so the first match wins.
    /// </summary>
    public void DetectSwipe()
        {
        PlayerPrefs.SetInt("bl", 0);
        PlayerPrefs.SetInt("br", 0);
        if (Input.touches.Length > 0)
            {


                Touch t = Input.GetTouch(0);
                if (t.phase == TouchPhase.Began)

                {

                    _firstPressPos = new Vector2(t.position.x, t.position.y);
                }
                if (t.phase == TouchPhase.Ended)

                {

                    _secondPressPos = new Vector2(t.position.x, t.position.y);
                    // The two-component Vector3 converts implicitly to the Vector2 field, dropping
                    // z.
                    _currentSwipe = new Vector3(_secondPressPos.x - _firstPressPos.x, _secondPressPos.y - _firstPressPos.y);

                    // make sure it was a legit swipe, not a tap
                    if (_currentSwipe.magnitude < MinSwipeLength)
                    {
                        SwipeDirection = Swipe.None;
                        return;
                    }

                _currentSwipetemp = _currentSwipe;

                Debug.Log("X:" + _currentSwipetemp.x + "\nY:" + _currentSwipetemp.y);
                test.text = "" + (_currentSwipetemp.y);

                if (_currentSwipetemp.y > 300)
                {

                    // After normalizing, the dot product with a unit axis is the cosine of the
                    // angle to it; 0.906 is about cos 25°, so each cardinal branch accepts swipes
                    // within roughly 25 degrees of its axis.
                    _currentSwipe.Normalize();

                    print(_currentSwipe);
                    // swipe upwards
                    if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Up) > 0.906f)
                    {

                        slide.Play();

                        PlayerPrefs.SetInt("gameon", 1);

                        // The touch launch has stronger torque and weaker force than the mouse
                        // path: a 400-pixel swipe gives torque 400/7 ≈ 57 and force 400 along
                        // transform.up.
                        target.AddTorque(_currentSwipetemp.y / 7);
                        target.AddForce(transform.up * _currentSwipetemp.y);

                        print("Up!");


                    }
                    // swipe down
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Down) > 0.906f)
                    {
                        slide.Play();
                        print("Down!");
                    }
                    // swipe left
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Left) > 0.906f)
                    {

                        slide.Play();
                        print("Left");
                    }
                    // swipe right
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Right) > 0.906f)
                    {
                        slide.Play();
                        print("Right");
                    }
                    // swipe upper right
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpRight) > 0.906f)
                    {
                        // Diagonal vectors have length about 1.414, so their dot reaches 0.906
                        // within about 50 degrees of the diagonal; because they are tested after
                        // the cardinals, they take only the angles the cardinals missed.
                        print("UpRight");
                    }
                    // swipe upper left
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpLeft) > 0.906f)
                    {
                        print("UpLeft");
                    }
                    // swipe down left
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownLeft) > 0.906f)
                    {
                        print("DownLeft");
                    }
                    // swipe down right
                    else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownRight) > 0.906f)
                    {
                        print("DownRight");
                    }

                }


            }
        }
    }

        /// <summary>
        /// Reference directions for the dot-product tests; the four cardinals are unit length, and
        /// the diagonals are left unnormalized.
        /// </summary>
        private class GetCardinalDirections
        {
            public static readonly Vector2 Up = new Vector2(0, 1);
            public static readonly Vector2 Down = new Vector2(0, -1);
            public static readonly Vector2 Right = new Vector2(1, 0);
            public static readonly Vector2 Left = new Vector2(-1, 0);
            public static readonly Vector2 UpRight = new Vector2(1, 1);
            public static readonly Vector2 UpLeft = new Vector2(-1, 1);
            public static readonly Vector2 DownRight = new Vector2(1, -1);
            public static readonly Vector2 DownLeft = new Vector2(-1, -1);


        }
}
