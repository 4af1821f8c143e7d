/*
 * Round pop-up target that swings between its starting rotation and yesActive. Activate raises it
 * and starts the timer. Each frame, Update eases the rotation toward the raised or lowered pose
 * and drops the target once activeTime has passed. The three damage methods only act while the
 * target is raised, and each pays points into GameManager.currentMoney. At zero health, Onkill
 * lowers the target, and health refills to 3 on every frame it stays down. dif is fixed at 1,
 * which selects the 10-second active time and the middle payout row.
 */
using UnityEngine;

public class EnemyCircle : MonoBehaviour {

	/// <summary>
	/// Lowered pose, taken in Start from the rotation the object has in the scene.
	/// </summary>
	private Quaternion noActive;
	public Quaternion yesActive;


	/// <summary>
	/// Used as a speed factor in Lerp, not as a time: larger values turn the target faster.
	/// </summary>
	public float durationActivate;
	public float durationDeactivate;


	public bool isActivated;
	public float activeTime;
	private float timer;


	public AudioClip soundDamage;
	public AudioClip aimActivate;
	public AudioClip aimDeactivate;


	private int health = 3;
	/// <summary>
	/// Difficulty row: 0, 1 or 2 selects the active time, the damage and the payout. It is only set
	/// here.
	/// </summary>
	int dif = 1;




	public Transform fx;
	public Transform fx_10;
	public Transform fx_20;
	public Transform fx_50;
	public Transform fx_100;
	public Transform fx_200;
	public Transform fx_500;
	



	void Start () {
		// Every sound call finds this runtime-added AudioSource through GetComponent.
		gameObject.AddComponent<AudioSource>().playOnAwake = false;

		noActive = transform.rotation;

		if (dif == 0) {
			activeTime = 15f;
		}
		if (dif == 1) {
			activeTime = 10f;
		}
		if (dif == 2) {
			activeTime = 7f;
		}

	}



	void Update () {
		Activator ();
		TimerDeactivate ();
	}


	/// <summary>
	/// Pays 20, 50 or 100 points for difficulty 0, 1 or 2.
	/// </summary>
	public void DamageSmall () {
		if (isActivated) {
			if (dif == 0) {
				health-=1;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_20, transform.position, transform.rotation);
				GameManager.currentMoney += 20;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 1) {
				// At difficulty 1 every hit type removes 3 points of health. So 3 - 3 = 0, and any
				// single hit calls Onkill.
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_50, transform.position, transform.rotation);
				GameManager.currentMoney += 50;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}

		}
	}

	public void DamageMedium () {
		if (isActivated) {
			if (dif == 0) {
				health-=1;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_50, transform.position, transform.rotation);
				GameManager.currentMoney += 50;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 1) {
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_200, transform.position, transform.rotation);
				GameManager.currentMoney += 200;
				if (health <= 0) {
					Onkill ();
				}
			}
		}
	}

	/// <summary>
	/// Pays 100, 200 or 500 points; DamageMedium pays 50, 100 or 200.
	/// </summary>
	public void DamageMax () {
		if (isActivated) {
			if (dif == 0) {
				health-=1;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 1) {
				health-=03;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_200, transform.position, transform.rotation);
				GameManager.currentMoney += 200;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_500, transform.position, transform.rotation);
				GameManager.currentMoney += 500;
				if (health <= 0) {
					Onkill ();
				}
			}
		}
	}


	public void Onkill () {
		
		isActivated = false;

	}


	void Activator () {
		if (isActivated) {
			
			// Lerp with t = deltaTime × speed closes a fixed share of the remaining angle each
			// frame. For example, speed 5 at 60 fps gives t ≈ 0.083, so the target eases in rather
			// than turning at a constant rate.
			transform.rotation = Quaternion.Lerp (transform.rotation,yesActive, Time.deltaTime * durationActivate);

		} else {
			transform.rotation = Quaternion.Lerp (transform.rotation,noActive, Time.deltaTime * durationDeactivate);
			// Refilling health every frame while down means the next raise always starts at full
			// health.
			health = 3;
		}
	}


	void TimerDeactivate () {
		if (isActivated) {
			timer = timer + Time.deltaTime;
			 // When the target has been up longer than activeTime, it drops on its own and plays
			 // the deactivate sound.
			 if (timer > activeTime) {
				isActivated = false;
				timer = 0;
				GetComponent<AudioSource> ().PlayOneShot(aimDeactivate);
			}
		}
	}


	public void Activate () {
		// The guard means extra Activate messages while the target is raised replay no sound and
		// do not restart the timer.
		if (!isActivated) {
			GetComponent<AudioSource> ().PlayOneShot(aimActivate);
			isActivated = true;
			timer = 0;
		}
	}


	/// <summary>
	/// Lowers the target without the deactivate sound. The timer is reset later by Activate.
	/// </summary>
	public void Deactivated () {
		isActivated = false;
	}



}
