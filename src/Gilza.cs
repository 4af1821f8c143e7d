/*
 * Spent casing: it gets an impulse along its local negative X and is removed after two seconds.
 */
using UnityEngine;

public class Gilza : MonoBehaviour {

	public float speed = 2f;

	void Start () {
		GetComponent<Rigidbody> ().AddForce (-transform.right * speed, ForceMode.Impulse);
		Destroy (gameObject, 2f);
	}


}
