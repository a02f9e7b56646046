/*
 * Plays BtnSound through the AudioSource on the same object, replacing whatever clip it held.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

    public AudioClip BtnSound;

    public void PressedBtnSound()
    {
        gameObject.GetComponent<AudioSource>().clip = BtnSound;
        gameObject.GetComponent<AudioSource>().Play();
    }
}
