/*
 * Shows the weapon chosen in the menu and loads levels. Start finds the four weapon objects by
 * name, hides them, reads CurrentWeapon and, outside the main_menu scene, shows the matching one;
 * PlayGame loads the level last selected through Game_Open1, Game_Open2 or Game_Closed1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeaponManager : MonoBehaviour {

    public int currWeapon;
    GameObject activeWeapon;
    GameObject camera_game;
    public GameObject play_pm;
    public GameObject play_pp2000;
    public GameObject play_ak12;
    public GameObject play_mp153w;

    int game_open1;
    int game_open2;
    int game_closed1;

    int currScene;

    void Start ()
    {
        // GameObject.Find only returns active objects, so each weapon must be active when the
        // scene loads and is hidden here right after being found.
        play_pm = GameObject.Find("pm");
        play_pm.SetActive(false);
        play_pp2000 = GameObject.Find("pp2000");
        play_pp2000.SetActive(false);
        play_ak12 = GameObject.Find("ak12");
        play_ak12.SetActive(false);
        play_mp153w = GameObject.Find("mp153w");
        play_mp153w.SetActive(false);
        // An unset preference reads as 0, which matches no weapon, so none is shown.
        currWeapon = PlayerPrefs.GetInt("CurrentWeapon");
        camera_game = GameObject.Find("MainCamera");
        Weapons();
	}

    public void PlayGame()
    {
        // currScene starts at 0, so PlayGame loads nothing until a selection method has run.
        if (currScene == 1)
        {
            SceneManager.LoadScene("game_open1");
        }
        if (currScene == 2)
        {
            SceneManager.LoadScene("game_open2");
        }
        if (currScene == 3)
        {
            SceneManager.LoadScene("game_closed1");
        }
    }

    void Weapons()
    {
        if (SceneManager.GetActiveScene().name != "main_menu") {
            if (currWeapon == 1)
            {
                play_pm.SetActive(true);
            }
            if (currWeapon == 2)
            {
                play_pp2000.SetActive(true);
            }
            if (currWeapon == 3)
            {
                play_ak12.SetActive(true);
            }
            if (currWeapon == 4)
            {
                play_mp153w.SetActive(true);
            }
        }
    }

    public void Game_Open1()
    {
        currScene = 1;
    }

    public void Game_Open2()
    {
        currScene = 2;
    }

    public void Game_Closed1()
    {
        currScene = 3;
    }

}
