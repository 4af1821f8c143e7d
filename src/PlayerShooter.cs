/*
 * Relays UI button events to the Shooting component on the object tagged "Gun", and also reloads
 * the scene or opens the menu. Update finds the gun again every frame and copies its
 * wait_next_shoot into wait. One_Shoot fires only when timer equals wait. Each press starts the
 * TimerShoot countdown, which ends by setting timer back to wait.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerShooter : MonoBehaviour {

    GameObject playerGun;
    Shooting sh;

    Toggle zoom;


    float wait;
	float timer;
	bool go_timer;

	public Toggle zoomToggle;

	void Update () {

        // The lookup runs every frame, so it follows a gun swap. It needs an object tagged "Gun"
        // to exist.
        playerGun = GameObject.FindGameObjectWithTag ("Gun");
        sh = playerGun.GetComponent<Shooting> ();
        wait = playerGun.GetComponent<Shooting> ().wait_next_shoot;

        TimerShoot ();

    }

    void TimerShoot () {
		if (go_timer) {
			timer = timer - Time.deltaTime;
			if (timer <= 0) {
				timer = wait;
				go_timer = false;
			}
		}
    }


    public void One_Shoot () {
		go_timer = true;

		// Example with wait 0.5: timer starts at 0, so the first press only starts the countdown.
		// On the next frame the timer drops below 0 and is set to 0.5. The second press fires, and
		// the next shot opens 0.5 s later.
		if (timer == wait) {
			sh.Single_Shoot ();
		}
	}


	public void Auto_Shoot () {	
		sh.Shoot ();
	}



    public void Auto_Shoot_Stop () {
        sh.No_Shoot ();
    }


    public void Empty_Ammos () {
        sh.Empty_Ammo ();
    }


    public void Reload () {
        sh.Reload_Gun ();
    }

    public void Zoom_ON () {
        sh.Zoom_ON ();
    }

    public void Zoom_OFF () {
        sh.Zoom_OFF ();
    }
	public void ZoomToggle () {
		if (zoomToggle.isOn) {
			sh.Zoom_ON ();
		} else {
			sh.Zoom_OFF ();
		}
	}


	/// <summary>
	/// Unlike GameManager.Restart and GoToMenu, this and GoToMenu do not save currentMoney before
	/// loading.
	/// </summary>
	public void RestartLevel () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void GoToMenu () {
		SceneManager.LoadScene("main_menu");
	}



}
