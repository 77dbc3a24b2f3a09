using UnityEngine;

public class TranslateObject : MonoBehaviour {



	// Update is called once per frame
	void Update () {


		// PingPong over 0..14 shifted by -7 sweeps x between -7 and 7 at 2 units per second, e.g.
		// at t=4 x is 1; y and z are kept.
		transform.position = new Vector3 (Mathf.PingPong (Time.time * 2, 14) - 7, transform.position.y, transform.position.z);
	}
}
