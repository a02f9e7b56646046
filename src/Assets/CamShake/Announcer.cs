/*
 * Plays the ring announcer's voice lines as one-shots on this object's AudioSource. The welcome
 * line plays one second after Start, and the other lines are public methods for other scripts to
 * call.
 */
using UnityEngine;
using System.Collections;

public class Announcer : MonoBehaviour {

	public AudioClip WelcomeSound_Clip;
	public AudioClip WelcomeSound1_Clip;
	public AudioClip TKO_Sound_Clip;
	public AudioClip KO_Sound_Clip;
    public AudioClip Winner_By_Decission;
    public AudioClip Winner_By_Submission;





	public void Start ()
	{
		StartCoroutine(WelcomeSoundDelay());
	}


	/// <summary>
	/// Waits one real second of scaled game time before the first welcome line.
	/// </summary>
	IEnumerator WelcomeSoundDelay()
	{
		yield return new WaitForSeconds(1);
		WelcomeSound();
		StopCoroutine(WelcomeSoundDelay());
	}





	/// <summary>
	/// PlayOneShot lets announcer clips overlap instead of cutting each other off.
	/// </summary>
	public void WelcomeSound()
	{
		GetComponent<AudioSource>().PlayOneShot(WelcomeSound_Clip);

	}

	public void WelcomeSound1()
	{
		GetComponent<AudioSource>().PlayOneShot(WelcomeSound1_Clip);
		
	}


	public void TKOSound()
	{
		GetComponent<AudioSource>().PlayOneShot(TKO_Sound_Clip);
		
	}

	public void KO_Sound()
	{
		GetComponent<AudioSource>().PlayOneShot(KO_Sound_Clip);
		
	}

    public void Winner_By_DecissionF()
	{
        GetComponent<AudioSource>().PlayOneShot(Winner_By_Decission);
	}

    public void Winner_By_SubmissionF()
    {
        GetComponent<AudioSource>().PlayOneShot(Winner_By_Submission);
    }



}
