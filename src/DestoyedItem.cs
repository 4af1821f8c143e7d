/*
 * Debris that plays sound1 when it spawns and, one time in three, also plays sound2. It then
 * removes itself after two seconds. TakeDamage replays the same sounds.
 */
using UnityEngine;

public class DestoyedItem : MonoBehaviour {


	public AudioClip sound1;
	public AudioClip sound2;


	void Start(){
		gameObject.AddComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource> ().PlayOneShot(sound1);

		SoundRandom ();
	}

	void SoundRandom () {
		
		// The integer Range excludes its upper bound, so the result is 1, 2 or 3, and only 3 plays
		// the second clip.
		int random = Random.Range (1,4);
		if (random == 3) {
			GetComponent<AudioSource> ().PlayOneShot (sound2);
		}

	}

	void TakeDamage () {

		GetComponent<AudioSource> ().PlayOneShot(sound1);
		SoundRandom ();

	}


	void Update () {

		Destroy (gameObject, 2f);

	}
}
