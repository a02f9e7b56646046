/*
 * Activates the win board object when WinBoardShow is called.
 */
using UnityEngine;

public class NextRoundCam : MonoBehaviour {

    public GameObject GameLogicGo;
    public GameObject WinBoardGO;

    public void WinBoardShow()
    {
        WinBoardGO.SetActive(true);
    }

}
