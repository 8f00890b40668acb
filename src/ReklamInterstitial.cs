/*
 * Wraps the Unity Ads calls. It initializes the SDK for Android and the Windows editor, or for
 * iOS, shows an interstitial when a saved counter says it is time, and runs two rewarded-video
 * flows. Each rewarded flow turns on child 1 of the object tagged "reklamuyari" as a waiting
 * indicator and polls for readiness with a timeout. It then shows the ad with a callback that adds
 * coins to the saved "para" balance and updates the UI. Other scripts can reach it through the
 * static instance set in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class ReklamInterstitial : MonoBehaviour
{
   /// <summary>
   /// Set in Start, so it is null until this component has started.
   /// </summary>
   public static ReklamInterstitial instance;
     void Start()
    {
        instance = this;
     
        // Adds the no-ads flag as 0 when absent, so ads are allowed by default.
        if (!PlayerPrefs.HasKey("noads")) PlayerPrefs.SetInt("noads", 0);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);


        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {


            Advertisement.Initialize("YOUR_IOS_GAME_ID", false);
        }
    }
    public void IsShowTime()
    {
        // Fires only when the counter is exactly 4. The counter is reset to 0 right after the
        // coroutine starts, before the ad has been shown.
        if (PlayerPrefs.GetInt("noads") == 0 && PlayerPrefs.GetInt("reklam") == 4)
        {
            StartCoroutine(ShowAdWhenReady());
            PlayerPrefs.SetInt("reklam", 0);
        }
    }
    public void Noads()
    {
        PlayerPrefs.SetInt("noads", 1);
    }
    IEnumerator ShowAdWhenReady()
    {
        // Polls once per frame with no time limit, so it keeps waiting for as long as the
        // placement is not ready.
        while (!Advertisement.IsReady("video"))
            yield return null;

        Advertisement.Show();
    }
    public void rewardadad() 
    {
        StartCoroutine(ShowAdWhenReadyRewarded(5f));
    }

    /// <summary>
    /// t is a timeout in seconds, reduced by frame time while the placement is not ready.
    /// </summary>
    IEnumerator ShowAdWhenReadyRewarded(float t)
    {
        GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(true);
        while (!Advertisement.IsReady("rewardedVideo"))
        { print("advertisementisnotready");
            t -= Time.deltaTime;
            if (t <= 0)
            {
                print("CheckYourInternetConnection");
                // Leaving the loop on timeout still reaches the Show call below.
                break;
            }
            yield return null;
        
        }
        print("advertisementisready");
        var s = new ShowOptions
        {
            resultCallback = HandleShowResult
        };

        Advertisement.Show("rewardedVideo", s);
    }
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
               
                int para = PlayerPrefs.GetInt("para");
                // The integer Random.Range excludes its upper bound, so the reward is 20 to 79
                // coins.
                para += Random.Range(20, 80);
         
                   PlayerPrefs.SetInt("para", para);
                   // Looks up the customization component when the callback runs, to refresh the
                   // displayed balance.
                   GameObject.FindObjectOfType<customization>().paran.text = para.ToString();
                Debug.Log("+"+ PlayerPrefs.GetInt("para"));
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(0).gameObject.SetActive(false);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                // On failure the indicator is hidden and child 0 is shown instead, while Finished
                // hides both.
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(0).gameObject.SetActive(true);
                break;
        }

    }



    public void rewardadadgamein()
    {
        StartCoroutine(ShowAdWhenReadyRewardedgamein(3f));
    }

    /// <summary>
    /// Same flow as the menu reward but with a 3 second timeout and a callback that doubles the
    /// shown level reward.
    /// </summary>
    IEnumerator ShowAdWhenReadyRewardedgamein(float t)
    {
        GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(true);
        while (!Advertisement.IsReady("rewardedVideo"))
        {
            t -= Time.deltaTime;
            if (t <= 0)
            {
                print("CheckYourInternetConnection");
                break;
            }
            yield return null;

        }
        // After a timeout it waits one more frame, then continues to the Show call anyway.
        if (t <= 0)
        {
            
            yield return null;
        }
        print("advertisementisready");
        var s = new ShowOptions
        {
            resultCallback = HandleShowResultgamein
        };

        Advertisement.Show("rewardedVideo", s);
    }
    private void HandleShowResultgamein(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                int para = PlayerPrefs.GetInt("para");
                Text yazilmaTexti = GameObject.FindGameObjectWithTag("paratext").GetComponent<Text>();
                // The reward is parsed from the text tagged "paratext"; int.Parse throws if that
                // text is not a plain integer.
                int yazilmasi = int.Parse(yazilmaTexti.text);
                para += yazilmasi;

                PlayerPrefs.SetInt("para", para);
                // Adds the shown amount to the balance and displays it doubled: with "50" shown,
                // "para" grows by 50 and the text becomes "100".
                yazilmaTexti.text = (yazilmasi * 2).ToString();
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(0).gameObject.SetActive(false);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                break;
            case ShowResult.Failed:
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(1).gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("reklamuyari").transform.GetChild(0).gameObject.SetActive(true);
                Debug.LogError("The ad failed to be shown.");
                break;
        }

    }
}
