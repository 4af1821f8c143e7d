/*
 * Fires the gun when the pointer clicks this object or rests on it for 0.3 s. The stored
 * "CurrentWeapon" value chooses the firing mode. Start links the EventTrigger's enter, exit and
 * click events to the public methods, and Update counts the dwell time. Leaving the object calls
 * No_Shoot on the gun.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


[RequireComponent(typeof(EventTrigger))]
public class Pointer : MonoBehaviour {



	bool _click = false;
	float waitClick;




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
		// Each call needs an object tagged "Gun"; the gun is looked up on every event.
		GameObject playerGun = GameObject.FindGameObjectWithTag ("Gun");
		playerGun.GetComponent<Shooting>().No_Shoot();
	}



	public void Click() {
		GameObject playerGun = GameObject.FindGameObjectWithTag ("Gun");
		// Weapons 1 and 4 call Single_Shoot, and weapons 2 and 3 call Shoot. Any other value,
		// including a missing key read as 0, fires nothing.
		if (PlayerPrefs.GetInt ("CurrentWeapon") == 1) {
			playerGun.GetComponent<Shooting> ().Single_Shoot ();
		}
		if (PlayerPrefs.GetInt ("CurrentWeapon") == 2) {
			playerGun.GetComponent<Shooting> ().Shoot ();
		}
		if (PlayerPrefs.GetInt ("CurrentWeapon") == 3) {
			playerGun.GetComponent<Shooting> ().Shoot ();
		}
		if (PlayerPrefs.GetInt ("CurrentWeapon") == 4) {
			playerGun.GetComponent<Shooting> ().Single_Shoot ();
		}
	}




	void Update()
	{
		if (_click)
		{
			waitClick += Time.deltaTime;
			if (waitClick >= 0.3f)
			{
				Click();
				// Clearing the flag limits the dwell to one Click per entry. The pointer must exit
				// and re-enter to trigger it again.
				_click = false;
				waitClick = 0f;
			}

		}


	}


}
