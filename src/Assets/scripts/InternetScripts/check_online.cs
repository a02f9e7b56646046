/*
 * Sends the player to the MainMenu scene on start when the NoCommercial preference is 0 and the
 * device reports no network reachability.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class check_online : MonoBehaviour {
    void Start()
    {
        int NoCommercial = ObscuredPrefs.GetInt("NoCommercial");

        if (NoCommercial == 0)
        {
            Scene scene = SceneManager.GetActiveScene();

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
    }
}
