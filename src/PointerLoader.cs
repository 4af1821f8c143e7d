/*
 * Menu button behaviour that fires an action either on a pointer click or after the pointer rests
 * on the button for half a second. Start wires the pointer enter, exit and click events of the
 * required EventTrigger to the hover flag and to Click, and Update runs the dwell timer. Click
 * picks its action by the GameObject's name: level buttons show the load screen and load the scene
 * of the same name, weapon buttons store a weapon number and swap menus, and the back button swaps
 * back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(EventTrigger))]
public class PointerLoader : MonoBehaviour
{

    /// <summary>
    /// True while the pointer is over the button and no dwell click has fired yet; waitClick holds
    /// the seconds it has been there.
    /// </summary>
    private bool _click;
    float waitClick;
    public GameObject weaponMenu;
    public GameObject levelMenu;
    public GameObject loadScreen;
    public GameObject clickSound;

    void Start()
    {
        var trigger = GetComponent<EventTrigger>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener((eventData) => { OnMouseEnter(); });
        trigger.triggers.Add(entry);

        EventTrigger.Entry entry1 = new EventTrigger.Entry();
        entry1.eventID = EventTriggerType.PointerExit;
        entry1.callback.AddListener((eventData) => { OnMouseExit(); });
        trigger.triggers.Add(entry1);

        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerClick;
        entry2.callback.AddListener((eventData) => { Click(); });
        trigger.triggers.Add(entry2);
    }

    void OnMouseEnter()
    {
        _click = true;
    }

    void OnMouseExit()
    {
        _click = false;
        waitClick = 0;
    }

    void Update()
    {
        if (_click)
        {
            waitClick += Time.deltaTime;
            // After a dwell click the flag is cleared, so resting longer does not repeat it; the
            // pointer must leave and enter again.
            if (waitClick >= 0.5f)
            {
                Click();
                _click = false;
                waitClick = 0;
            }
        }
    }

    /// <summary>
    /// An object whose name matches none of these checks does nothing when clicked.
    /// </summary>
    void Click()
    {
        if (this.gameObject.name == "game_closed1")
        {
            clickSound.GetComponent<AudioSource>().Play();
            loadScreen.SetActive(true);
            SceneManager.LoadScene("game_closed1");
        }
        if (this.gameObject.name == "game_open1")
        {
            clickSound.GetComponent<AudioSource>().Play();
            loadScreen.SetActive(true);
            SceneManager.LoadScene("game_open1");
        }
        if (this.gameObject.name == "game_open2")
        {
            clickSound.GetComponent<AudioSource>().Play();
            loadScreen.SetActive(true);
            SceneManager.LoadScene("game_open2");
        }

        if (this.gameObject.name == "pm_btn")
        {
            clickSound.GetComponent<AudioSource>().Play();
            // Weapon numbers 1 to 4 are read back from the CurrentWeapon preference by
            // WeaponManager to choose which weapon to show in a level.
            PlayerPrefs.SetInt("CurrentWeapon", 1);
            weaponMenu.SetActive(false);
            levelMenu.SetActive(true);
        }
        if (this.gameObject.name == "pp2000_btn")
        {
            clickSound.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("CurrentWeapon", 2);
            weaponMenu.SetActive(false);
            levelMenu.SetActive(true);
        }
        if (this.gameObject.name == "ak12_btn")
        {
            clickSound.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("CurrentWeapon", 3);
            weaponMenu.SetActive(false);
            levelMenu.SetActive(true);
        }
        if (this.gameObject.name == "mp153_btn")
        {
            clickSound.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("CurrentWeapon", 4);
            weaponMenu.SetActive(false);
            levelMenu.SetActive(true);
        }

        if (this.gameObject.name == "back_weapon")
        {
            clickSound.GetComponent<AudioSource>().Play();
            levelMenu.SetActive(false);
            weaponMenu.SetActive(true);
        }
    }
}
