/*
 * Raises a lowered EnemyStay target again after a random delay of 1 to 5 seconds. Each frame,
 * ActivationTimer runs first and then CheckActivation. While the target is down, CheckActivation
 * draws a new delay and keeps the timer running. Once the timer passes the delay, an "Activate"
 * message goes to every component on the object.
 */
using UnityEngine;

public class EnemyActivation : MonoBehaviour {

	EnemyStay enst;

	private float reactivateTime;
	private float timer;
	private int random;
	private bool startTimer;



	void Start () {
		enst = GetComponent<EnemyStay> ();
	}


	void Update () {
		ActivationTimer ();
		CheckActivation ();
	}


	void RandomTime () {
		// The upper bound is exclusive, so this gives 1 to 5, and each value maps to the same
		// number of seconds.
		random = Random.Range (1,6);
		if (random == 1) {
			reactivateTime = 1f;
		}
		if (random == 2) {
			reactivateTime = 2f;
		}
		if (random == 3) {
			reactivateTime = 3f;
		}
		if (random == 4) {
			reactivateTime = 4f;
		}
		if (random == 5) {
			reactivateTime = 5f;
		}
	}

	void CheckActivation () {
		if (!enst.isActivated) {

			// The delay is drawn again every frame the target is down, so the comparison always
			// uses the latest draw.
			RandomTime ();
			startTimer = true;

		} else {
			startTimer = false;
			timer = 0f;
		}
	}



	void ActivationTimer () {
		if (startTimer) {
			timer = timer + Time.deltaTime;
			if (timer > reactivateTime) {
				timer = 0f;
				gameObject.SendMessage ("Activate", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
