/*
 * Sends the player back to the "main_menu_VR" scene when this object is clicked or when the
 * pointer rests on it for one second. Start links the EventTrigger's enter, exit and click events
 * to the public methods. Entering arms a dwell timer that Update advances, and leaving disarms it
 * and resets the count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


[RequireComponent(typeof(EventTrigger))]
public class BackToMenu : MonoBehaviour
{


    /// <summary>
    /// True while the pointer is over the object. Update adds frame time to waitClick only while
    /// this is set.
    /// </summary>
    bool _click = false;
    float waitClick;



    public GameObject loadScreen;


    void Start()
    {

        EventTrigger trigger = GetComponent<EventTrigger>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener((eventData) => { OnMouseEnter(); });
        trigger.triggers.Add(entry);

        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerExit;
        entry2.callback.AddListener((eventData) => { OnMouseExit(); });
        trigger.triggers.Add(entry2);


        EventTrigger.Entry entry3 = new EventTrigger.Entry();
        entry3.eventID = EventTriggerType.PointerClick;
        entry3.callback.AddListener((eventData) => { Click(); });
        trigger.triggers.Add(entry3);

    }


    public void OnMouseEnter()
    {
        _click = true;
    }

    public void OnMouseExit()
    {
        _click = false;
        waitClick = 0;
    }



    public void Click()
    {
        // loadScreen must be assigned in the scene, otherwise this line throws before the scene
        // load is reached.
        loadScreen.gameObject.SetActive(true);
        SceneManager.LoadScene("main_menu_VR");
    }




    void Update()
    {
        if (_click)
        {
            waitClick += Time.deltaTime;
            if (waitClick >= 1f)
            {
                Click();
                // Clearing the flag stops Update from calling Click again on the next frame, while
                // the scene is still loading.
                _click = false;
                waitClick = 0f;
            }
           
        }


    }


}
