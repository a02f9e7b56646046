/*
 * Acts only when the persisted NoCommercial value is 0. It checks network reachability at start
 * and again on every pause or resume. It switches the OfflineGO objects to match and tells the
 * LoadLevel script through OfflineBool whether play is offline. When offline, the coroutine also
 * shows the no-internet border.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckOnline : MonoBehaviour {

    public GameObject[] OfflineGO;
    public GameObject LoadLevelGO;
    public GameObject NoInternetBorderGO;
    public LoadLevel loadlevelscript;

    // Use this for initialization
    void Start () {

        int getNoCommercial = ObscuredPrefs.GetInt("NoCommercial");

        if (getNoCommercial == 0)
        {

            Scene scene = SceneManager.GetActiveScene();

            // Reachability only says whether a network route exists, not that a server answers,
            // and any value other than NotReachable counts as online.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {

                loadlevelscript.OfflineBool = false;

                for (int i = 0; i < OfflineGO.Length; i++)
                {
                    OfflineGO[i].SetActive(false);
                }

            }
            else
            {

                StartCoroutine(StartNoConnectionPopup());

                for (int i = 0; i < OfflineGO.Length; i++)
                {
                    OfflineGO[i].SetActive(true);
                }

            }
        }
    }

    /// <summary>
    /// Unity calls this on pause with true and on resume with false, and the argument is ignored,
    /// so both repeat the start check.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {

        int getNoCommercial = ObscuredPrefs.GetInt("NoCommercial");

        if (getNoCommercial == 0)
        {
            Scene scene = SceneManager.GetActiveScene();

            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                loadlevelscript.OfflineBool = false;

                for (int i = 0; i < OfflineGO.Length; i++)
                {
                    OfflineGO[i].SetActive(false);
                }

            }
            else
            {
                StartCoroutine(StartNoConnectionPopup());

                for (int i = 0; i < OfflineGO.Length; i++)
                {
                    OfflineGO[i].SetActive(true);
                }
            }
        }
    }

    IEnumerator StartNoConnectionPopup()
    {
        // OfflineBool and the border are set before the first yield, so they take effect in the
        // same frame StartCoroutine is called.
        loadlevelscript.OfflineBool = true;
        NoInternetBorderGO.SetActive(true);
        yield return new WaitForSeconds(2.5f);

    }
}
