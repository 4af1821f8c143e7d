/*
 * Shows one of three hint objects and hides the other two. The choice is made at random when the
 * object starts.
 */
using UnityEngine;

public class HintRandom : MonoBehaviour {

	public GameObject hint1;
	public GameObject hint2;
	public GameObject hint3;

	
	void Start () {
		// The upper bound is exclusive, so this returns 0, 1 or 2, and each hint has a
		// one-in-three chance.
		int random = Random.Range (0,3);
		if (random == 0) {
			hint1.gameObject.SetActive (true);
			hint2.gameObject.SetActive (false);
			hint3.gameObject.SetActive (false);
		}
		if (random == 1) {
			hint1.gameObject.SetActive (false);
			hint2.gameObject.SetActive (true);
			hint3.gameObject.SetActive (false);
		}
		if (random == 2) {
			hint1.gameObject.SetActive (false);
			hint2.gameObject.SetActive (false);
			hint3.gameObject.SetActive (true);
		}
	}
}
