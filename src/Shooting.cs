/*
 * Runs one gun: automatic fire at a fixed rate, magazine count, reload timing, casing ejection,
 * camera shake and zoom camera switching. Shoot and No_Shoot toggle the static shooting flag,
 * which Update turns into shots through Go_Fire. Reload_Gun starts a countdown that TimerReload,
 * called every frame, ends by re-enabling fire. The ammo count and shooting flag are static, so
 * all instances share them and each Start resets them. Each shot also casts through the RayShoot
 * component on the object named MainCamera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

#pragma warning disable CS0618
public class Shooting : MonoBehaviour
{

    public GameObject spawn_gilza;
    public GameObject gilza;
    public GameObject spawn_bullet;
    public int ammo;
    public float reloadTimer;
    /// <summary>
    /// Time of the next scheduled shot; Go_Fire advances it by fireRate per shot.
    /// </summary>
    float nextFire;
    public float fireRate = 0.1f;
    public float wait_next_shoot;

    public AudioClip Fire;
    public AudioClip Reload;
    public AudioClip EmptyAmmo;
    public AudioClip gilzaFall;

    private Animator animator;
    /// <summary>
    /// getShoot blocks firing during a reload, getReload lets Reload_Gun act only after a shot or
    /// an empty trigger pull, and isReload drives the countdown.
    /// </summary>
    bool getShoot;
    bool getReload;
    bool isReload;
    private RayShoot raysh;
    public Transform muzzle;
    float timer;
    public float gilzaTimer;

    GameObject camera;
    public float shakeLevel;

    public static int CurrAmmoCount = 0;
    
    GameObject view_camera;
    GameObject zoom_camera;
    public int zoom;
    [HideInInspector]
    public bool zoom_on;
    public bool is_sniper;

    public static bool shooting;

    void Start()
    {
        this.gameObject.AddComponent<AudioSource>().playOnAwake = false;
        animator = GetComponent<Animator>();

        timer = reloadTimer;
        getShoot = true;
        CurrAmmoCount = ammo;

        shooting = false;
        camera = GameObject.Find("MainCamera");
        zoom_camera = GameObject.Find("ZoomCamera");

        if (is_sniper)
        {
            view_camera = GameObject.Find("view_camera");
        }
    }

    void Update()
    {
        Zoomer();
        TimerReload();

        if (shooting)
        {
            Go_Fire();
        }
    }

    void Go_Fire()
    {
        // If more than one interval has passed since the last shot, the schedule restarts at the
        // start of this frame so idle time is not fired as a burst. Example: fireRate 0.1 and a
        // 0.25 s frame give shots scheduled 0.25, 0.15 and 0.05 s ago, so three shots this frame.
        if (Time.time - fireRate > nextFire)
        {
            nextFire = Time.time - Time.deltaTime;
        }

        // During a reload the refilled count lets this loop run, but Single_Shoot fires nothing
        // while getShoot is false.
        while (nextFire < Time.time && CurrAmmoCount != 0)
        {
            Single_Shoot();
            nextFire += fireRate;
        }
    }

    public void Single_Shoot()
    {
        if (getShoot)
        {
            if (CurrAmmoCount > 0)
            {
                getReload = false;
                CurrAmmoCount--;
                animator.Play("Shoot");
                ShakeCamera();
                GetComponent<AudioSource>().PlayOneShot(Fire);
                StartCoroutine(WaitGilza());
                camera.GetComponent<RayShoot>().RayShooting();
                Instantiate(muzzle, spawn_bullet.transform.position, spawn_bullet.transform.rotation);
            }
            // Emptying the magazine plays the empty click and starts a reload at once.
            if (CurrAmmoCount == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(EmptyAmmo);
                animator.Play("Idle");
            }
            getReload = true;
            if (CurrAmmoCount == 0)
            {
                Reload_Gun();
            }
        }
    }

    public void Empty_Ammo()
    {
        if (CurrAmmoCount == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(EmptyAmmo);
        }
    }

    IEnumerator WaitGilza()
    {
        yield return new WaitForSeconds(gilzaTimer);
        Instantiate(gilza, spawn_gilza.transform.position, spawn_gilza.transform.rotation);
        this.GetComponent<AudioSource>().PlayOneShot(gilzaFall);
    }

    void ShakeCamera()
    {
        // Pulls the field of view part way toward a random value from 0 to 99; Zoomer pulls it
        // back toward 60 or the zoom value each frame, so the jolt fades. Example: FOV 60, target
        // 90, a 0.02 s frame and shakeLevel 5 give 63.
        camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(camera.GetComponent<Camera>().fieldOfView, Random.Range(0, 100), Time.deltaTime * shakeLevel);
    }

    public void Reload_Gun()
    {
        if (getReload)
        {
            // A reload requested while the Shoot animation still plays is dropped, not queued;
            // an empty magazine reloads anyway, as the Idle just played lands at the next update.
            if (CurrAmmoCount == 0 || !animator.GetCurrentAnimatorStateInfo(0).IsName("Shoot"))
            {
                // The magazine refills immediately, but firing stays off until TimerReload counts
                // reloadTimer down to zero; this call takes one frame's time off the countdown at
                // the start.
                isReload = true;
                getShoot = false;
                TimerReload();

                animator.Play("Reload");
                GetComponent<AudioSource>().PlayOneShot(Reload);
                CurrAmmoCount = ammo;

                // Leaving zoom also switches off the zoom toggle on the PlayerShooter of the
                // GameController-tagged object.
                if (zoom_on)
                {
                    GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
                    gameController.GetComponent<PlayerShooter>().zoomToggle.isOn = false;
                    zoom_on = false;
                }
            }
        }
    }

    void TimerReload()
    {
        if (isReload)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = reloadTimer;
                getShoot = true;
                getReload = false;
                isReload = false;
                animator.Play("Idle");
            }
        }
    }

    public void Shoot()
    {
        if (getShoot)
        {
            if (CurrAmmoCount > 0)
            {
                getReload = false;
                shooting = true;
            }
            if (CurrAmmoCount == 0)
            {
                getReload = true;
                GetComponent<AudioSource>().PlayOneShot(EmptyAmmo);
                animator.Play("Idle");
                Reload_Gun();
            }
        }
    }

    public void No_Shoot()
    {
        shooting = false;
    }

    public void Zoom_ON()
    {
        zoom_on = true;
    }

    public void Zoom_OFF()
    {
        zoom_on = false;
    }

    void Zoomer()
    {
        // Reloading forces the normal view even while zoom_on is set.
        if (zoom_on && !isReload)
        {
            camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(camera.GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * 10);
            zoom_camera.GetComponent<Camera>().enabled = true;
            camera.GetComponent<Camera>().enabled = false;
            if (is_sniper)
            {
                view_camera.GetComponent<Camera>().enabled = true;
            }
        }
        else
        {
            camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(camera.GetComponent<Camera>().fieldOfView, 60, Time.deltaTime * 10);
            zoom_camera.GetComponent<Camera>().enabled = false;
            camera.GetComponent<Camera>().enabled = true;
            if (is_sniper)
            {
                view_camera.GetComponent<Camera>().enabled = false;
            }
        }
    }

}
