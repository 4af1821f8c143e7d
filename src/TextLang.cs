/*
 * Sets this object's Text from the Language preference at start: 1 shows rus, 2 shows eng, and any
 * other value, including the unset default 0, leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLang : MonoBehaviour
{
    private Text text;
    private int _currLang;

    [TextArea(10, 100)]
    public string rus;
    [TextArea(10, 100)]
    public string eng;

    void Start()
    {
        text = GetComponent<Text>();

        _currLang = PlayerPrefs.GetInt("Language");

        CurrentLanguage();
    }

    void CurrentLanguage()
    {
        if (_currLang == 1)
        {
            text.text = rus;
        }
        if (_currLang == 2)
        {
            text.text = eng;
        }
    }
}
