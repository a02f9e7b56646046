/*
 * Plays one clip at a time on the AudioSource attached to this same GameObject. Each public method
 * assigns its clip and then calls Play, so a new call replaces whatever clip was playing. Only
 * StartingSound and NewRoundSound are checked for being unassigned first; the other methods play
 * whatever is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sounds : MonoBehaviour
{
    public AudioClip BoxingBellSound;
    public AudioClip CriticalHitSound;
    public AudioClip StartingSound;
    public AudioClip RoundEndsTapping;
    public AudioClip NewRoundSound;
    public AudioClip BoxLogoSound;
    public AudioClip WinSound;
    public GameObject BGSoundGO;
    public AudioClip CompleteCriticalSound;
    public void CompleteCiritcalSoundFunc()
    {
        // The AudioSource is looked up on every call and must exist on this GameObject.
        gameObject.GetComponent<AudioSource>().clip = CompleteCriticalSound;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void BoxingBell2()
    {

        gameObject.GetComponent<AudioSource>().clip = BoxingBellSound;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void PlayCriticalSound()
    {

        gameObject.GetComponent<AudioSource>().clip = CriticalHitSound;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void StartingSoundFunc()
    {
        // Unity's implicit bool on an Object is false when the clip is unassigned, so nothing is
        // changed and the current clip keeps playing.
        if (StartingSound)
        {
            gameObject.GetComponent<AudioSource>().clip = StartingSound;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void RoundEndsTappingFunc()
    {

        gameObject.GetComponent<AudioSource>().clip = RoundEndsTapping;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void MusicBetweenRounds2()
    {
        // This is the same unassigned check as in StartingSoundFunc, and it skips without stopping
        // any current sound.
        if (NewRoundSound)
        {

            gameObject.GetComponent<AudioSource>().clip = NewRoundSound;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void BoxLogoSoundPlay()
    {

        gameObject.GetComponent<AudioSource>().clip = BoxLogoSound;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void WinSoundFunc()
    {

        gameObject.GetComponent<AudioSource>().clip = WinSound;
        gameObject.GetComponent<AudioSource>().Play();
    }

}
