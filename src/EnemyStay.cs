/*
 * Standing pop-up figure with separate hit zones and a hostage zone. Activate raises it, and
 * Update eases it toward Active or back to its starting rotation. TimerDeactivate lowers it once
 * it has been up longer than activeTime. EnemyActivation reads isActivated to decide when to raise
 * it again. Hits only count while the figure is raised. They subtract health and add points to
 * GameManager.currentMoney, and at zero health Onkill lowers the figure. dif is fixed at 1.
 */
using UnityEngine;

public class EnemyStay : MonoBehaviour {

	private Quaternion noActive;
	public Quaternion Active;


	public float durationActivate;
	public float durationDeactivate;


	/// <summary>
	/// Public so EnemyActivation can read it. Setting it to false lowers the figure on the next
	/// frame.
	/// </summary>
	public bool isActivated;
	public float activeTime;
	private float timer;


	public AudioClip soundDamage;
	public AudioClip aimActivate;
	public AudioClip aimDeactivate;


	/// <summary>
	/// Five health points. At difficulty 1 the zones remove hand 3, body 2, head 5 and foot 2.
	/// </summary>
	private int health = 5;
	int dif = 1;





	public Transform fx;
	public Transform fx_10;
	public Transform fx_20;
	public Transform fx_50;
	public Transform fx_100;
	public Transform fx_200;
	public Transform fx_500;
	public Transform fx_minus500;


	public void Start () {
		// Every sound call in this class finds this runtime-added AudioSource through
		// GetComponent.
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
	/// Example at difficulty 1: a hand hit then a body hit leaves 5 - 3 - 2 = 0, so the figure
	/// drops, having paid 50 + 100 = 150 points.
	/// </summary>
	public void DamageHand () {
		if (isActivated) {
			if (dif == 0) {
				health-=2;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_20, transform.position, transform.rotation);
				GameManager.currentMoney += 20;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 1) {
				health-=3;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_50, transform.position, transform.rotation);
				GameManager.currentMoney += 50;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=5;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}
		}
	}
	public void DamageBody () {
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
				health-=2;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=5;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_200, transform.position, transform.rotation);
				GameManager.currentMoney += 200;
				if (health <= 0) {
					Onkill ();
				}
			}
		}
	}
	public void DamageHead () {
		// The early return does the same job as the isActivated checks in the other damage
		// methods.
		if (!isActivated) {
			return;
		}
		if (dif == 0) {
			health-=5;
			GetComponent<AudioSource> ().PlayOneShot(soundDamage);
			Instantiate(fx_100, transform.position, transform.rotation);
			GameManager.currentMoney += 100;
			if (health <= 0) {
				Onkill ();
			}
		}
		// A head hit removes all five health points at every difficulty, so it drops the figure in
		// one shot.
		if (dif == 1) {
			health-=5;
			GetComponent<AudioSource> ().PlayOneShot(soundDamage);
			Instantiate(fx_200, transform.position, transform.rotation);
			GameManager.currentMoney += 200;
			if (health <= 0) {
				Onkill ();
			}
		}
		if (dif == 2) {
			health-=5;
			GetComponent<AudioSource> ().PlayOneShot(soundDamage);
			Instantiate(fx_500, transform.position, transform.rotation);
			GameManager.currentMoney += 500;
			if (health <= 0) {
				Onkill ();
			}
		}
	}
	public void DamageFoot () {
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
				health-=2;
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_100, transform.position, transform.rotation);
				GameManager.currentMoney += 100;
				if (health <= 0) {
					Onkill ();
				}
			}
			if (dif == 2) {
				health-=5;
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
	/// Every difficulty takes away 500 points and leaves health unchanged, so hitting the hostage
	/// never lowers the figure.
	/// </summary>
	public void DamageHostage () {
		if (isActivated) {
			if (dif == 0) {
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_minus500, transform.position, transform.rotation);
				GameManager.currentMoney -= 500;

			}
			if (dif == 1) {
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_minus500, transform.position, transform.rotation);
				GameManager.currentMoney -= 500;

			}
			if (dif == 2) {
				GetComponent<AudioSource> ().PlayOneShot(soundDamage);
				Instantiate(fx_minus500, transform.position, transform.rotation);
				GameManager.currentMoney -= 500;
			}
		}
	}

	/// <summary>
	/// Plays the hit sound even when the figure is down, with no score or health change.
	/// </summary>
	public void NoDamage() {
		GetComponent<AudioSource> ().PlayOneShot(soundDamage);
	}

	public void Onkill () {
		
		isActivated = false;

	}


	void Activator () {
		if (isActivated) {
			
			// Lerp with t = deltaTime × durationActivate eases toward the pose. Larger values mean
			// faster movement.
			transform.rotation = Quaternion.Lerp (transform.rotation, Active, Time.deltaTime * durationActivate);

		} else {
			transform.rotation = Quaternion.Lerp (transform.rotation, noActive, Time.deltaTime * durationDeactivate);
			// Refills health on every lowered frame so each raise starts at 5.
			health = 5;
		}
	}


	void TimerDeactivate () {
		if (isActivated) {
			timer = timer + Time.deltaTime;
			if (timer > activeTime) {
				isActivated = false;
				timer = 0;
				GetComponent<AudioSource> ().PlayOneShot(aimDeactivate);
			}
		}
	}


	/// <summary>
	/// The guard keeps repeated Activate messages from restarting the timer or replaying the sound.
	/// </summary>
	public void Activate () {
		if (!isActivated) {
			GetComponent<AudioSource> ().PlayOneShot(aimActivate);
			isActivated = true;
			timer = 0;
		}
	}


	public void Deactivated () {
		isActivated = false;
	}


}
