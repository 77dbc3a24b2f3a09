using UnityEngine;
using UnityEngine.UI;
	
public class loopposition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Loops upward from -160 to -60 in steps of 2.4 while fading alpha by 0.018, about 42
		// frames, then restarts opaque.
		if (transform.localPosition.y > -60) {

			transform.localPosition = new Vector3(0f, -160f,0f);
			GetComponent<RawImage> ().color = new Color (1f, 1f, 1f, 1f);
	
		} else {
			GetComponent<RawImage> ().color += new Color (0f, 0f, 0f, -0.018f);
			transform.localPosition += new Vector3 (0f, 2.4f, 0f);
		}
	
}
}
