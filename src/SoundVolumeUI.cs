/*
 * Sets this object's Slider to the saved Volume preference at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundVolumeUI : MonoBehaviour
{

    void Start()
    {
        gameObject.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Volume");
    }
}
