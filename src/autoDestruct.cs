using UnityEngine;

/// <summary>
/// Counts timer down each frame and then hides or destroys its object.
/// </summary>
public class autoDestruct : MonoBehaviour {

	public bool onlydeactivate;
	public float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		timer -= Time.deltaTime;

		// A timer at or below zero at start acts on the first frame; with onlydeactivate the
		// object stops updating, so timer is not reset for reuse.
		if (timer <= 0) {
			if (onlydeactivate) {
				gameObject.SetActive (false);	
			} else {
				Destroy (gameObject);	
			}
		}
	}
}
