/*
 * Sets a player on fire once: when a collider tagged PlayerTriggerCollider enters this trigger, it
 * spawns ToFireGO parented to that collider, switches its Animator to the KO state and starts
 * every FireGO particle effect.
 */
using UnityEngine;

public class StartFireHim : MonoBehaviour {

	public GameObject ToFireGO;
	public GameObject [] FireGO;
	private Vector3 LocalFirePos;
	private GameObject SpawnFireGO;
	private GameObject OpponentGO;

	private bool NoMoreAction;
	public GameObject SoundGO;

	// Use this for initialization
	void Start () {
		LocalFirePos = new Vector3(-0.045f,0.797f,0.027f);
	}

	void OnTriggerEnter(Collider other)
	{

		if (NoMoreAction == false) {
			if (other.gameObject.CompareTag ("PlayerTriggerCollider")) {

				// Together with NoMoreAction, this keeps the effect from running twice.
				this.gameObject.GetComponent <BoxCollider> ().enabled = false;
				Debug.Log (other.gameObject.name);
				OpponentGO = other.gameObject;
				SpawnFireGO = Instantiate (ToFireGO, other.transform.position, other.transform.rotation) as GameObject;
				SpawnFireGO.transform.parent = other.transform;
				// Set after parenting, so LocalFirePos is measured in the player's local space.
				SpawnFireGO.transform.localPosition = LocalFirePos;
				OpponentGO.gameObject.GetComponent <Animator> ().SetInteger ("Attack", 0);
				OpponentGO.gameObject.GetComponent <Animator> ().SetInteger ("Passiv", 0);
				OpponentGO.gameObject.GetComponent <Animator> ().SetInteger ("KO", 10);
			
				for (int i = 0; i < FireGO.Length; i++) {
					FireGO [i].SetActive (true);
					// Each FireGO entry needs a ParticleSystem component, or this call throws.
					FireGO [i].GetComponent <ParticleSystem> ().Play ();
				}

					
					NoMoreAction = true;
			}

		}
	}
}
