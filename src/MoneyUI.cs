/*
 * Rewrites a Text label with GameManager.currentMoney every frame. The language read in Awake sets
 * the label: 2 gives English, and any other value keeps Russian.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : MonoBehaviour {

	Text text;
	int _currLang;


	void Awake () {

		text = GetComponent<Text> ();
		_currLang = PlayerPrefs.GetInt ("Language");
	}
	void Update () {
		// Default label, so values other than 1 and 2, such as a missing key, still show a score.
		text.text = "Очки: " + GameManager.currentMoney + " ";
		if (_currLang == 1) {
			text.text = "Очки: " + GameManager.currentMoney + " ";
		}
		if (_currLang == 2) {
			text.text = "Score: " + GameManager.currentMoney + " ";
		}
	}
}
