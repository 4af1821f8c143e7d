/*
 * Activates a random object tagged aims about every spawnTimer seconds by sending it an Activate
 * message; with dif fixed at 1, Awake picks 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour
{
    [HideInInspector]
    public bool getSpawn;

    float spawnTimer;
    float timer;
    GameObject enemy;
    GameObject[] aims;

    private int dif = 1;

    void Awake()
    {
        if (dif == 0)
        {
            spawnTimer = 3f;
        }

        if (dif == 1)
        {
            spawnTimer = 2f;
        }

        if (dif == 2)
        {
            spawnTimer = 1f;
        }
    }

    void Start()
    {
        aims = GameObject.FindGameObjectsWithTag("aims");
        getSpawn = true;
        timer = spawnTimer;
    }

    void Update()
    {
        Spawn();
        Timer();
    }

    void Spawn()
    {
        // The timer equals spawnTimer exactly only after Start or a reset in Timer, so one
        // activation happens per countdown, which then starts in the same frame.
        if (timer == spawnTimer)
        {
            getSpawn = true;
            foreach (GameObject enemies in aims)
            {
                enemy = aims[Random.Range(0, aims.Length)];
            }
            enemy.SendMessage("Activate");
            getSpawn = false;
        }
    }
    void Timer()
    {
        if (!getSpawn)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = spawnTimer;
            }
        }
    }
}
