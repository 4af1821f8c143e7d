/*
 * Deactivate sets trigger and starts a coroutine that clears it after activeTime seconds; with dif
 * fixed at 1, Start picks 10 seconds, and each call starts its own timer.
 */
using System.Collections;
using UnityEngine;

public class SpawnActivator : MonoBehaviour
{

    [HideInInspector]
    public bool trigger;
    float activeTime;

    private int dif = 1;

    void Start()
    {
        if (dif == 0)
        {
            activeTime = 15f;
        }

        if (dif == 1)
        {
            activeTime = 10f;
        }
        if (dif == 2)
        {
            activeTime = 7f;
        }
    }

    IEnumerator Activate()
    {
        yield return new WaitForSeconds(activeTime);
        trigger = false;
    }

    public void Deactivate()
    {
        trigger = true;
        StartCoroutine(Activate());
    }
}
