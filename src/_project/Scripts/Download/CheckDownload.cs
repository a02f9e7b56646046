/*
 * Shows a download banner on every fifth call of CheckIt and keeps the call count in
 * ObscuredPrefs. This continues until the player clicks download. That click sets the stop flag
 * and opens an external store link. After 1.25 seconds, it adds 1000 gold and loads MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckDownload : MonoBehaviour {

    public GameObject ShowDownloadBannerGO;
    private int ClickCounterInt;

    // Use this for initialization
    void Start () {
       
        CheckIt();
    }

    public void CheckIt()
    {
        int getAlreadyDownloaded = ObscuredPrefs.GetInt("DoNotShowItAgainBro3");
        if (getAlreadyDownloaded == 0)
        {
            int getCheckitCounter = ObscuredPrefs.GetInt("CheckItCounter2");
            getCheckitCounter++;
            ObscuredPrefs.SetInt("CheckItCounter2", getCheckitCounter);
                // A missing key reads as 0, so the first call stores 1 and the banner appears on
                // calls 5, 10, 15 and so on.
                if (getCheckitCounter %5 ==0 && getCheckitCounter != 0)
                {
                    ShowDownloadBannerGO.SetActive(true);
                }
        }
             
    }

    public void ClickOnDownload()
    {
        // The coroutine belongs to this component, so destroying or deactivating it within 1.25
        // seconds skips the gold and the scene load.
        StartCoroutine(DelayOfDownload());
        ObscuredPrefs.SetInt("GetReward2", 1);
        ObscuredPrefs.SetInt("DoNotShowItAgainBro3", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.StreetSoccerFlickUS");
    }

    IEnumerator DelayOfDownload()
    {
        yield return new WaitForSeconds(1.25f);
        int getGold = ObscuredPrefs.GetInt("Gold");
        getGold += 1000;
        ObscuredPrefs.SetInt("Gold", getGold);
        ObscuredPrefs.SetInt("DoNotShowItAgainBro3", 1);
        ObscuredPrefs.SetInt("GetReward2", 2);
        AsyncOperation async1 = SceneManager.LoadSceneAsync("MainMenu");

    }
}
