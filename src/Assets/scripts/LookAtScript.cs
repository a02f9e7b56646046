/*
 * Turns this object toward OtherOpponent and records the distance between them, working on every
 * third FixedUpdate. The look rotation keeps only its y and w components and is blended in with
 * Quaternion.Lerp, weighted by TimerFloat. ResetSmooth starts a timed blend phase, InstantRotation
 * assigns the same facing at once, and Z_Pain and Z_Angry play states on MeshAnimator when one is
 * set.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour 
{
		
		public GameObject OtherOpponent;
		
		Quaternion newRotation;
		
		public float TimerFloat;
		
		float Dif;
		
		public float DelayTimer;
		

		public float Distance;
		
		
		public Animator PlayerAnimator;

		public Animator MeshAnimator;
		
		
		


		public bool FacingSmmoth;
		
		
		float factinSmoothTimer;

		public void Z_Pain()
		{
				if(MeshAnimator)
				{
						
						MeshAnimator.Play("Pain");
						
						
				}
				
		}

		public void Z_Angry()
		{
				if(MeshAnimator)
				{
						
						MeshAnimator.Play("Angry");
						
						
				}
				
		}



		
		// Use this for initialization
		void Start () 
		{
				
				
				
				
				
				
				
				
		}
		
		public void ResetSmooth()
		{
				
				TimerFloat=0.25f;
				FacingSmmoth=true;
				
				
				
				
		}
		
		
		public void InstantRotation()
		{
				
				
				
				
				newRotation = Quaternion.LookRotation(OtherOpponent.transform.position - transform.position,Vector3.forward);
				
				newRotation.x=0;
				
				newRotation.z=0;
				
				
				transform.rotation=newRotation;
				
				
				
				
		}
		
		float T;
		
		int noteachFrame;

		void FixedUpdate () 
		{
				
				noteachFrame++;
				
				// Runs the body on every third physics step and resets the counter.
				if(noteachFrame%3==0)
				{
						
						noteachFrame=0;
						
						
						Distance=Vector3.Distance(OtherOpponent.transform.position,transform.position);
						
						
						
						if(FacingSmmoth==true)
						{
								
								// T adds one step's Time.deltaTime per run, so it advances a third
								// as fast as game time; TimerFloat is T/1.5, e.g. T 0.75 gives
								// 0.5, and once T reaches 2 it stays at 2, which Lerp clamps to a
								// full snap.
								T+=Time.deltaTime;
								TimerFloat=T/1.5f;	
						
						
								if(T>=2)
								{
										
										FacingSmmoth=false;
										T=0;
										
										TimerFloat=2f;
										
								}
								
						}
						
						
						
						newRotation = Quaternion.LookRotation(OtherOpponent.transform.position - transform.position,Vector3.forward);
						
						newRotation.x=0;
						
						newRotation.z=0;
						
						
						// Outside layer 3's NoAttack state the weight is divided by 1.5, so 0.5
						// becomes about 0.33.
						if(PlayerAnimator.GetCurrentAnimatorStateInfo(3).IsName("NoAttack"))
						{
								
								
								
								
								transform.rotation= Quaternion.Lerp(transform.rotation,newRotation,TimerFloat);
								
								
								
						}
						else
						{
								
								
								
								transform.rotation= Quaternion.Lerp(transform.rotation,newRotation,TimerFloat/1.5f);
								
								
								
								
						}
						
						
				}
				
				
				
				
				
				
				
				
		}
		
		
}
