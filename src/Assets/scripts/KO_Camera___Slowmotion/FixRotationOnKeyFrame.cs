/*
 * Handles a fighter's knockout pose and shirt-rip effect on this object. RipOffShirt starts the
 * ripped shirt's Animator, removes that shirt 0.6 seconds later through a coroutine, and plays the
 * success sound. Rotation_TO_Fix plays the "KO" state and, for the knockout names it knows, turns
 * off LookAtScript and sets fixed pitch and roll (and, for most names, height) while keeping the
 * current yaw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FixRotationOnKeyFrame : MonoBehaviour {
    /// <summary>
    /// Set by RipOffShirt and read by DestroyT_shirt only when it resumes, so a second call within
    /// 0.6 seconds makes the pending coroutine destroy the newer shirt.
    /// </summary>
    private Transform T_Shirt;
    public GameObject ScreamSoundGO;
    public void RipOffShirt()
    {
        T_Shirt = this.gameObject.transform.FindDeepChild("RippedShirt");
        if (T_Shirt)
        {
            T_Shirt.gameObject.GetComponent<Animator>().enabled = true;
            StartCoroutine(DestroyT_shirt());
        }
        // Runs whether or not a shirt was found, so ScreamSoundGO must be assigned and carry a
        // PlaySingleAudio component.
        ScreamSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
    }

    IEnumerator DestroyT_shirt()
    {
        yield return new WaitForSeconds(0.6f);
        Destroy(T_Shirt.gameObject);
    }

    /// <summary>
    /// Names not in the switch still play "KO" but leave LookAtScript enabled and the transform
    /// unchanged.
    /// </summary>
    public void Rotation_TO_Fix(string AnimationString)
    {
        this.GetComponent<LookAtScript>().MeshAnimator.Play("KO");
        switch (AnimationString)
        {
            case "KOStomach 1":
                this.GetComponent<LookAtScript>().enabled = false;
                // Only pitch and roll are fixed and yaw keeps the current heading; unlike the
                // other cases, the height is left as it is.
                this.gameObject.transform.eulerAngles = new Vector3(0.063975f, this.transform.eulerAngles.y, -0.0185f);
                break;
            case "KOFront":
                this.GetComponent<LookAtScript>().enabled = false;
                this.gameObject.transform.eulerAngles = new Vector3(3.61f, this.gameObject.transform.eulerAngles.y, -0.122f);
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0.993f, this.gameObject.transform.position.z);
                break;
            case "LeftHitKO":
                this.GetComponent<LookAtScript>().enabled = false;
                this.transform.eulerAngles = new Vector3(4.193f, this.transform.eulerAngles.y, -0.2218f);
                this.transform.position = new Vector3(this.transform.position.x, 0.994f, this.transform.position.z);
                break;
            case "RightHitKO":
                this.GetComponent<LookAtScript>().enabled = false;
                this.transform.eulerAngles = new Vector3(4.376f, this.transform.eulerAngles.y, -1.037f);
                this.transform.position = new Vector3(this.transform.position.x, 0.994f, this.transform.position.z);
                break;
            case "AnyKO":
                this.GetComponent<LookAtScript>().enabled = false;
                this.transform.eulerAngles = new Vector3(4.376f, this.transform.eulerAngles.y, -1.037f);
                this.transform.position = new Vector3(this.transform.position.x, 0.994f, this.transform.position.z);
                break;
            case "FrontKickKO":
                this.GetComponent<LookAtScript>().enabled = false;
                this.transform.eulerAngles = new Vector3(4.376f, this.transform.eulerAngles.y, -1.037f);
                this.transform.position = new Vector3(this.transform.position.x, 0.994f, this.transform.position.z);
                break;
        }
    }
}
