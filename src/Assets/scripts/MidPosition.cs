/*
 * Tracks how many of the two players, recognised by the Player1 and Player2 tags, are inside this
 * trigger, clamping PlayersInTheRing to 0..2 and keeping Player1InsideBool in step with Player1's
 * enter and exit. ResetFunc, run as a coroutine, zeroes the count with the collider switched off
 * and turns it back on 0.35 seconds later.
 */
using UnityEngine;
using System.Collections;

public class MidPosition : MonoBehaviour
{

		public int PlayersInTheRing;
		
		public bool Player1InsideBool;
		
		public GameObject Player1GO;
		public GameObject Player2GO;
		
		
	
		// Use this for initialization
		void Start ()
		{
				
				
		}
		
		IEnumerator ResetFunc()
		{
				
				GetComponent<Collider>().enabled=false;
				
				PlayersInTheRing=0;
				
				yield return new WaitForSeconds(0.35f);
				
				
				
				GetComponent<Collider>().enabled=true;
				
				
		}
	
		void OnTriggerEnter (Collider other)
		{
				
				
				if(other.transform.CompareTag("Player1"))
				{
						
						PlayersInTheRing=PlayersInTheRing+1;
						
						
						Player1InsideBool=true;
						

						
				}
				
				
				if(other.transform.CompareTag("Player2"))
				{
						
						
						PlayersInTheRing=PlayersInTheRing+1;
						
						
				}
				
				
				
				
				// Clamps so extra enter events cannot push the count above 2; exits clamp at 0 the
				// same way.
				if(PlayersInTheRing>=2)
				{
						
						PlayersInTheRing=2;
						
						
				}
				
				
		}
		
		
		
		void OnTriggerExit (Collider other)
		{
				
				if(other.transform.CompareTag("Player1"))
				{
						
						PlayersInTheRing=PlayersInTheRing-1;
						
						
						Player1InsideBool=false;
						
						
						
				}
				
				
				if(other.transform.CompareTag("Player2"))
				{
						

						PlayersInTheRing=PlayersInTheRing-1;
						
						
				}
				
				
				if(PlayersInTheRing<0)
				{
						
						PlayersInTheRing=0;
						
				}
				
				
				
				
		}
		
		
		
		
}
