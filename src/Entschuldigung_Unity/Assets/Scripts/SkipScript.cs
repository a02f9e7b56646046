/*
 * Skips the fight intro. It turns off the start and corner cameras, flags and starts the first
 * fight through StartScript, plays the logo transition and hides the skip button.
 */
using UnityEngine;

public class SkipScript : MonoBehaviour {

    public GameObject StartCam;
    public GameObject CornerRedStartCam;
    public GameObject CornerBlueStartCam;
    public GameObject CornerRedCam;
    public GameObject CornerBlueCam;
    public GameObject BtnGO;
    public GameObject LogoTransitionGO;

    public void SkipIntro()
    {
        CornerRedStartCam.SetActive(false);
        CornerBlueStartCam.SetActive(false);
        CornerRedCam.SetActive(false);
        CornerBlueCam.SetActive(false);

        StartCam.SetActive(false);
        // The skip flag is set before FirstStartFight so that call sees it.
        gameObject.GetComponent<StartScript>().SkipStartBool = true;
        gameObject.GetComponent<StartScript>().FirstStartFight();
        LogoTransitionGO.SetActive(true);
        LogoTransitionGO.GetComponent<Animator>().Play("BoxingLogoAnim");
        BtnGO.SetActive(false);
    }

}
