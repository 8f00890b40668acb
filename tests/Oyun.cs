using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// Each test starts as a first launch on the editor platform, with the example's scenes.
public abstract class Oyun
{
    protected Oyun()
    {
        Scenes.Hook();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.systemLanguage = SystemLanguage.English;
        Advertisement.isInitialized = false;
        MenuLevelEditor.i = 0;
        Parkur.pb = false;
    }

    protected static void Load(string scene, int frames = 1)
    {
        SceneManager.LoadScene(scene);
        Frames(frames);
    }

    protected static void Frames(int n, float deltaTime = 1f / 60)
    {
        for (int i = 0; i < n; i++) PlayerLoop.Frame(deltaTime);
    }

    protected static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // What the stand-in printed while the action ran: sounds, triggers, links, logs.
    protected static string Printed(Action action)
    {
        TextWriter was = Console.Out;
        StringWriter s = new StringWriter();
        Console.SetOut(s);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(was);
        }
        return s.ToString();
    }

    // A normal or course level opened from the menu, as the level button and its scene load do.
    protected static void Open(string scene, int level)
    {
        Load("Menu");
        MenuLevelEditor.i = level;
        Parkur.pb = scene == "OtoparkParkur";
        Load(scene, 2);
    }

    protected static void Park(float seconds)
    {
        Timerkr.instance.sure = seconds;
        Transform spot = Parkur.pb ? Parkur.instance.parkurlar[MenuLevelEditor.i].GetChild(0) : LevelEditor.instance.currentlevel;
        CarSpawner.currcar.transform.position = spot.position + new Vector3(0.5f, 0, -0.5f);
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Frames(1);
    }
}
