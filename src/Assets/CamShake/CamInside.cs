/*
 * Lowers the near clip plane of a "Cam"-tagged camera to 0.01 while it is inside this trigger, and
 * sets it to 0.8 when it leaves.
 */
using UnityEngine;

public class CamInside : MonoBehaviour {



		void OnTriggerEnter (Collider other) {

				if (other.transform.CompareTag("Cam"))
				{
	
	
				other.GetComponent<Camera> ().nearClipPlane = 0.01f;
	


   		}

   		}
   			
   			void OnTriggerExit (Collider other) {

		if (other.transform.CompareTag("Cam"))
		{
  

		other.GetComponent<Camera> ().nearClipPlane = 0.8f;

	}
		}
}
