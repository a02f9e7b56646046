using UnityEngine;

/// <summary>
/// Plays this object's sound whenever a body tagged for either player collides with it.
/// </summary>
public class CageHitSound : MonoBehaviour {
   void OnCollisionEnter(Collision collision) {
      if(collision.gameObject.CompareTag ("BodyP2")){
         GetComponent<PlaySingleAudio> ().SucessSound ();
      }
      if(collision.gameObject.CompareTag ("BodyP1")){
         GetComponent<PlaySingleAudio> ().SucessSound ();
      }
   }
}
