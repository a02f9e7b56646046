/*
 * Frees unused assets, waits 0.3 seconds, then loads MultiPlayerSelection or MMA_GameScene, chosen
 * by the one-shot Send_Multiplayer flag, which is reset to 0 either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ContinuenExtScene : MonoBehaviour {

    private string NextSceneString;

    // Use this for initialization
	void Start () {

        // Started before NextSceneString is set, but StartLoading reads the name only after the
        // 0.3 second wait, by which time Start has already assigned it.
        StartCoroutine(DelayLoading());

        int SendMultiplayer = ObscuredPrefs.GetInt("Send_Multiplayer");

        if (SendMultiplayer == 1)
        {
            NextSceneString = "MultiPlayerSelection";
            ObscuredPrefs.SetInt("Send_Multiplayer", 0);
        }
        else
        {
            NextSceneString = "MMA_GameScene";
            ObscuredPrefs.SetInt("Send_Multiplayer", 0);
        }
    }

    IEnumerator DelayLoading()
    {
        Resources.UnloadUnusedAssets();

        yield return new WaitForSeconds(0.3f);

        StartCoroutine("StartLoading");

    }

    IEnumerator StartLoading () {

        AsyncOperation async1 = SceneManager.LoadSceneAsync(NextSceneString);
        yield return async1;
    }
}
