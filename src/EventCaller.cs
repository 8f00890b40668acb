/*
 * Drives a menu scene. Start seeds missing PlayerPrefs keys with defaults and turns on the toggles
 * matching the saved values. Public handlers wired to UI events write changed settings back, and
 * Update refreshes the trophy, progress and playtime texts every frame. The "gg" key written here
 * is what DayNight and daynightactivation read to choose day or night. Scene changes go through
 * LoadScene, which shows a loading screen and reports async progress from a coroutine. Setting
 * selected to true makes the next Update load the Otopark scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventCaller : MonoBehaviour
{

    public GameObject cam;
    public Animator gganimator;

    public Image levelsecim;
    public Sprite[] gglevelsecim;

    public bool sound;
    public Toggle soundcheck;
    public bool sensor;
    /// <summary>
    /// sensorcheck holds three toggles and dil and lookback two each; the saved value of each
    /// setting is used directly as the index of the toggle to turn on.
    /// </summary>
    public Toggle[] sensorcheck;
    public Toggle[] dil;
    public bool otomatikvites;
    public Toggle[] lookback;

    /// <summary>
    /// Mirrors the "birdaha" key: 1 makes it true, 0 false.
    /// </summary>
    public bool birdaha;
    public Toggle bdahacheck;

    public Transform bdgt;


    public Text oyunyuzde;
    /// <summary>
    /// Share of 375 trophies, recomputed each frame in Update.
    /// </summary>
    public int yuzdesayi;
    public Text oynsure;
    public int sn;
    public Text topkupa;
    public GameObject zamanprefab;
    /// <summary>
    /// When set in the Inspector, Start spawns zamanprefab at this object's position once and
    /// clears the flag.
    /// </summary>
    public bool zaman;

    //loading
    public Transform loadingscreen;
    public Image loadingbaseimage;
    public Sprite[] loadingimages;
    public Transform[] loadingscreenhints;
    public Text loadyuzde;
    public Slider loadbar;
    public int loadint;

    public bool lvbool;
    public bool renkbool;

    /// <summary>
    /// Flag polled by Update; when true it loads Otopark and resets itself, so the load starts only
    /// once.
    /// </summary>
    public bool selected;

    /// <summary>
    /// Lets only one "oyunagiris" step run per Start. Without it, a single call starting at 0 would
    /// pass all three checks and go 0→1→2→0.
    /// </summary>
    bool birdahayardim;
    void Start()
    {
        selected = false;
        birdahayardim = true;
        if (!PlayerPrefs.HasKey("lookback"))
        {
            PlayerPrefs.SetInt("lookback", 0);
        }
        if (!PlayerPrefs.HasKey("gg"))
        {
            PlayerPrefs.SetInt("gg", 0);
        }
        if (!PlayerPrefs.HasKey("lan"))
        {
            // A missing language key is derived from the device language: Turkish gives 1,
            // anything else gives 0.
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                PlayerPrefs.SetInt("lan", 1);
            }
            else
            {
                PlayerPrefs.SetInt("lan", 0);
            }

        }
        dil[PlayerPrefs.GetInt("lan")].isOn = true;
        if (!PlayerPrefs.HasKey("oyunagiris"))
        {
            PlayerPrefs.SetInt("oyunagiris", 0);
        }
        if (!PlayerPrefs.HasKey("birdaha"))
        {
            PlayerPrefs.SetInt("birdaha", 0);
        }

        // Playtime is kept in three keys: seconds as a float, minutes and hours as ints, all shown
        // by Update.
        if (!PlayerPrefs.HasKey("saniye"))
        {
            PlayerPrefs.SetFloat("saniye", 0);
        }
        if (!PlayerPrefs.HasKey("dakika"))
        {
            PlayerPrefs.SetInt("dakika", 0);
        }
        if (!PlayerPrefs.HasKey("saat"))
        {
            PlayerPrefs.SetInt("saat", 0);
        }
        if (zaman)
        {
            Instantiate(zamanprefab, transform.position, transform.rotation);
            zaman = false;
        }
        // Automatic gears and the sensor default to 1 on first run.
        if (!PlayerPrefs.HasKey("otovites"))
        {
            PlayerPrefs.SetInt("otovites", 1);
        }
        if (!PlayerPrefs.HasKey("sensor"))
        {
            PlayerPrefs.SetInt("sensor", 1);
        }
        sensorcheck[PlayerPrefs.GetInt("sensor")].isOn = true;

        lookback[PlayerPrefs.GetInt("lookback")].isOn = true;
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        // The sound key is stored inverted: 0 means on (toggle checked) and 1 means off. ses
        // writes it back the same way.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundcheck.isOn = false;
            sound = false;
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundcheck.isOn = true;
            sound = true;
        }
        if (PlayerPrefs.GetInt("birdaha") == 0)
        {
            birdaha = false;
        }
        if (PlayerPrefs.GetInt("birdaha") == 1)
        {
            birdaha = true;
        }
        // Time.timeScale is static and survives scene loads, so it is set back to 1 here.
        Time.timeScale = 1;

        lvbool = false; renkbool = false;





        // While birdaha is false, "oyunagiris" advances one step per Start in the cycle 0→1→2→0;
        // with birdaha true it stays where it is.
        if (PlayerPrefs.GetInt("oyunagiris") == 0 && !birdaha && birdahayardim == true)
        {
            PlayerPrefs.SetInt("oyunagiris", 1);
            birdahayardim = false;
        }
        if (PlayerPrefs.GetInt("oyunagiris") == 1 && !birdaha && birdahayardim == true)
        {
            PlayerPrefs.SetInt("oyunagiris", 2);
            birdahayardim = false;
        }
        if (PlayerPrefs.GetInt("oyunagiris") == 2 && !birdaha && birdahayardim == true)
        {
            birdahayardim = false;
            PlayerPrefs.SetInt("oyunagiris", 0);
        }

    }


    void Update()
    {
        // In the editor, holding the A key wipes every saved value, including the balance and owned
        // items.
        if (Application.isEditor && Input.GetKey(KeyCode.A))
        {
            PlayerPrefs.DeleteAll();
        }
        // Integer division: 150 trophies gives 15000 / 375 = 40, so the text shows %40.
        yuzdesayi = (LevelAlma.toplamkupasayi * 100) / 375;
        oyunyuzde.text = "%" + yuzdesayi;

        topkupa.text = LevelAlma.toplamkupasayi + "/375";

        // Seconds are rounded only for display: 42.6 shows as 43.
        sn = Mathf.RoundToInt(PlayerPrefs.GetFloat("saniye"));
        oynsure.text = PlayerPrefs.GetInt("saat") + " : " + PlayerPrefs.GetInt("dakika") + " : " + sn;
        if (selected)
        {
            LoadScene("Otopark");
            selected = false;
        }
    }
    public void Quit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Stores the day/night choice that DayNight reads the next time a scene starts: 0 is day, any
    /// other value is night.
    /// </summary>
    public void gecegunduz(int x)
    {
        PlayerPrefs.SetInt("gg", x);
    }
    /// <summary>
    /// Treats the two lookback toggles as a radio pair. The call does nothing if the toggle just
    /// went off. Otherwise it turns the other toggle off, makes the chosen one non-interactable so
    /// it cannot be unchecked, and saves the index.
    /// </summary>
    public void SetLookBack(int a)
    {
        if (!lookback[a].isOn)
        {
            return;
        }
        if (a == 0)
        {
            lookback[1].isOn = false;
            lookback[0].interactable = false;
            lookback[1].interactable = true;
        }
        if (a == 1)
        {
            lookback[0].isOn = false;
            lookback[0].interactable = true;
            lookback[1].interactable = false;
        }
        PlayerPrefs.SetInt("lookback", a);
    }
    /// <summary>
    /// Same radio-pair handling for the language toggles. After saving, it calls change on every
    /// advancedlocalization in the scene so visible texts update at once.
    /// </summary>
    public void SetDil(int a)
    {
        if (!dil[a].isOn)
        {
            return;
        }
        if (a == 0)
        {
            dil[1].isOn = false;
            dil[0].interactable = false;
            dil[1].interactable = true;
        }
        if (a == 1)
        {
            dil[0].isOn = false;
            dil[0].interactable = true;
            dil[1].interactable = false;
        }
        PlayerPrefs.SetInt("lan", a);
        advancedlocalization[] metinler = FindObjectsOfType<advancedlocalization>();
        for (int i = 0; i < metinler.Length; i++)
        {
            metinler[i].change();
        }
    }

    /// <summary>
    /// Three-way version of the radio pattern: the chosen sensor toggle is locked, the other two
    /// are cleared, and the index (0, 1 or 2) is saved.
    /// </summary>
    public void sensorcs(int a)
    {
        if (!sensorcheck[a].isOn)
        {
            return;
        }
        if (a == 0)
        {
            sensorcheck[1].isOn = false;
            sensorcheck[2].isOn = false;
            sensorcheck[0].interactable = false;
            sensorcheck[1].interactable = true;
            sensorcheck[2].interactable = true;
        }
        if (a == 1)
        {
            sensorcheck[0].isOn = false;
            sensorcheck[2].isOn = false;
            sensorcheck[0].interactable = true;
            sensorcheck[1].interactable = false;
            sensorcheck[2].interactable = true;
        }
        if (a == 2)
        {
            sensorcheck[1].isOn = false;
            sensorcheck[0].isOn = false;
            sensorcheck[0].interactable = true;
            sensorcheck[1].interactable = true;
            sensorcheck[2].interactable = false;
        }
        PlayerPrefs.SetInt("sensor", a);
    }

    public void ses()
    {
        // Checked saves 0 and unchecked saves 1, matching how Start reads the key.
        PlayerPrefs.SetInt("sound", soundcheck.isOn ? 0 : 1);
    }


    public void birdahagosterme()
    {
        // Unlike sound, this key is stored directly: checked saves 1.
        PlayerPrefs.SetInt("birdaha", bdahacheck.isOn ? 1 : 0);
    }

    /// <summary>
    /// These handlers open fixed store and social pages with Application.OpenURL.
    /// </summary>
    public void openCrazyRockets()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.alnevan.crazyrockets");
    }
    public void Redring()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.alnevan.redring");
    }
    public void Split()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.alnevan.split");
    }
    public void sFacebook()
    {
        Application.OpenURL("https://www.facebook.com/renlario");
    }
    public void sTwitter()
    {
        Application.OpenURL("https://twitter.com/alnevangames");
    }
    public void sInstagram()
    {
        Application.OpenURL("https://www.instagram.com/alnevanoffical");
    }
    /// <summary>
    /// Opens whatever address the UI event passes in.
    /// </summary>
    public void Votecar(string s)
    {
        Application.OpenURL(s);
    }
    /// <summary>
    /// Parkur.pb is static, so the value outlives this object when the scene changes.
    /// </summary>
    public void parkurs(bool pbs)
    {
        Parkur.pb = pbs;
    }

    /// <summary>
    /// Shows the loading screen, hides every hint, then shows one hint chosen by Random.Range(0,
    /// 2). With int bounds the upper bound is excluded, so the result is 0 or 1.
    /// </summary>
    public void LoadingScreen()
    {
        loadingscreen.gameObject.SetActive(true);
        loadint = Random.Range(0, 2);
        for (int i = 0; i < loadingscreenhints.Length; i++)
        {
            loadingscreenhints[i].gameObject.SetActive(false);
        }
        loadingscreenhints[loadint].gameObject.SetActive(true);
        loadingbaseimage.sprite = loadingimages[Random.Range(0, 1)];
    }
    /// <summary>
    /// The loading screen is shown first so it is visible during the frames the coroutine spends
    /// waiting.
    /// </summary>
    public void LoadScene(string name)
    {
        LoadingScreen();
        StartCoroutine(loader(name));
    }
    IEnumerator loader(string name)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(name);
        while (!async.isDone)
        {
            // Displayed progress is the rounded percent plus 10: at async.progress 0.5 the text
            // shows %60 and the bar is set to 0.6.
            loadyuzde.text = "%" + (Mathf.Round(async.progress * 100) + 10);
            loadbar.value = ((Mathf.Round(async.progress * 100)) + 10) / 100;
            yield return null;
        }
    }
}
