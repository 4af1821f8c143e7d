/*
 * Each public method opens one fixed address through Application.OpenURL, which hands it to the
 * device's browser or store app; no state is kept.
 */
using System;
using UnityEngine;

[Serializable]
public class open_url : MonoBehaviour
{
    public virtual void credo_site()
    {
        Application.OpenURL("http://www.company-site.example");
    }

    public virtual void download_mebel()
    {
        Application.OpenURL("http://apps.example/app_mebel.apk");
    }

    /// <summary>
    /// Opens an app details page on Google Play.
    /// </summary>
    public virtual void playmarket_rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    /// <summary>
    /// Opens the same address as credo_site.
    /// </summary>
    public virtual void ingame_site()
    {
        Application.OpenURL("http://www.company-site.example");
    }

    public virtual void Main()
    {
    }
}
