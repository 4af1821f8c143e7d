/*
 * Shows this alert only until a language is stored. Any positive "Language" value hides it.
 */
using UnityEngine;

public class HideLangAlert : MonoBehaviour {

	


	void Start () {
		int language = PlayerPrefs.GetInt ("Language");
		if (language > 0) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
		}

	}

}
