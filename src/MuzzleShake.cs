/*
 * Tilts the object at spawn by a random whole-degree X angle from -5 to 4.
 */
using UnityEngine;

public class MuzzleShake : MonoBehaviour {


	void Start () {
		transform.rotation = Quaternion.Euler (Random.Range(-5,5),0,0);
	}
}
