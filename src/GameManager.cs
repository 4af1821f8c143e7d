/*
 * Keeps the score in the static currentMoney, which the targets and MoneyUI share, and stores it
 * in PlayerPrefs under "Money". Awake loads the score into the static field. Restart and GoToMenu
 * save it and then load a scene. Also stores the volume and the language choice, which MoneyUI and
 * HideLangAlert read.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{

    public static int currentMoney;

    int Money;


    Slider music_slider;




    void Awake()
    {
		if (SceneManager.GetActiveScene().name == "main_menu") {
		}
        PlayerPrefs.GetInt("Money");
       
        // This overwrites the static value on every Awake, so points not saved before a scene load
        // are replaced by the stored total.
        currentMoney = PlayerPrefs.GetInt("Money");

    }


    public void SetMusicVolume(float volume)
    {
        PlayerPrefs.SetFloat("Volume", volume);
        AudioListener.volume = volume;
        PlayerPrefs.Save();

    }





    public void Russian()
    {
        // MoneyUI reads "Language" only in Awake, so the new choice shows after Restart reloads
        // the scene.
        PlayerPrefs.SetInt("Language", 1);
        Restart();

    }

    public void English()
    {
        PlayerPrefs.SetInt("Language", 2);
        Restart();

    }



    public void DeleteAll()
    {
        // Wipes every stored key, including "Volume" and "Language", not only the score.
        PlayerPrefs.DeleteAll();
        currentMoney = 0;
    }



    public void Restart()
    {
        PlayerPrefs.SetInt("Money", currentMoney);
        PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoToMenu()
    {
        PlayerPrefs.SetInt("Money", currentMoney);
        PlayerPrefs.Save();
        SceneManager.LoadScene("main_menu");
    }







    public void GetMoney()
    {
        // Adds 0 to 9999 points. Nothing writes "Money" here, so the gain is stored only at the
        // next Restart or GoToMenu.
        currentMoney = currentMoney + UnityEngine.Random.Range(0, 10000);
        PlayerPrefs.Save();
    }

}
