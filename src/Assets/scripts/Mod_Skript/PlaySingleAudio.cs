using UnityEngine;

public class PlaySingleAudio : MonoBehaviour {

	public AudioClip SoundFile;

	//Plays the SoundFile once on the AudioSource of this GameObject
	public void SucessSound(){
		AudioSource Source = gameObject.GetComponent<AudioSource> ();
		if (Source) {
			if (SoundFile) {
				Source.clip = SoundFile;
			}
			Source.Play ();
		}
	}
}
