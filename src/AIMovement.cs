/*
 * Drives an AI fighter's footwork by setting Animator step bools and the IdleInt integer. Update
 * runs its logic every fifth frame: it measures the distance to OtherPlayer and, once its
 * accumulated Timer passes a threshold, clears all step flags and picks one move. When far away it
 * steps in; when close it rolls a number for MoveRandom2. When its own HealthScript energy is 30
 * or less, it switches to a separate low-energy pattern on a shorter timer. Escape,
 * DefensiveMovement and RotationMovement are reached through MoveRandom2; several paths also write
 * block state into the sibling AICombat component.
 */
using UnityEngine;

public class AIMovement : MonoBehaviour {


	/// <summary>
	/// Decision clock. Update adds deltaTime*5 only on every fifth frame, so it tracks elapsed time
	/// roughly, and it is reset to 0 after each decision.
	/// </summary>
	float Timer;

	public int RandomMovementInt;

	public Animator AI_AnimC;

	public GameObject OtherPlayer;

	public float Distance;

	/// <summary>
	/// Subtracted from the 800 threshold in the knocked-down rolls, so a larger value makes the
	/// MakesSense &gt; 800-StepCounter branch more likely; nothing in this class changes it.
	/// </summary>
	public int StepCounter;

	/// <summary>
	/// Frame counter used only so that Update's body runs on every fifth frame.
	/// </summary>
	int notEveryFrame;

	/// <summary>
	/// Added to the 0.65 decision threshold. Some knocked-down branches set it to 2, which delays
	/// the next decision until Timer reaches 2.65; normal moves set it back to 0.
	/// </summary>
	float Add_ExtraTime;

	/// <summary>
	/// Block chance written into AICombat.Blockchance when the AI returns to normal movement,
	/// replacing the 100 set in the knocked-down rolls.
	/// </summary>
	public float StartBlockChance;

	public bool DefensivBool;

	/// <summary>
	/// Random margin added to both step-in distance thresholds. It is only rerolled when
	/// DefensivBool is set; otherwise it keeps whatever value it already holds.
	/// </summary>
	public float RandomDistance;

	public Transform RingMiddle;
	public float ringmiddleDistance;

	/// <summary>
	/// Extends the block roll in MoveRandom2 cases 16 and 7 to fighters without DefensivBool.
	/// </summary>
	public bool MediumDefensiv;

	void Update()
	{
		notEveryFrame++;
		// Timer grows by five frames' worth at once. At 60 fps each tick adds about 0.083, so the
		// 0.65 threshold is passed after eight ticks, about 40 frames or 0.67 seconds.
		if(notEveryFrame % 5 == 0){
			Timer += Time.deltaTime*5;

			// Kept in a field so DefensiveMovement2 can read the last measured distance.
			Distance = Vector3.Distance(transform.position,OtherPlayer.transform.position);

			// Energy above 30 uses the normal decision tree; at 30 or below, the else branch steps
			// every time Timer passes 0.25.
			if(GetComponent<HealthScript>().energy > 30){

				if(Timer > 0.65f+Add_ExtraTime){
					Timer = 0;

					if(DefensivBool){
						// Random.Range with ints excludes the upper bound, so this gives 0.00 to
						// 0.44 and pushes both step-in thresholds out by up to 0.44.
						RandomDistance = Random.Range(0,45)/100f;
					}
					// Clears every step flag and IdleInt before a new move is chosen, so the move
					// set below is the only step flag left on; the methods called below set flags
					// without clearing them.
					ResetMovement();
					// Far range: beyond 2.5 plus RandomDistance the fighter takes a big step in.
					// With RandomDistance 0.3, that is any distance over 2.8.
					if(Distance > 2.5f+RandomDistance){
						ResetMovement();
						// While this fighter's own InputScript reports NoPunchesKnockedOn, no step
						// is taken; Injured is set instead and a roll chooses the block chance.
						if(!GetComponent<InputScript>().NoPunchesKnockedOn){
							GetComponent<AICombat>().Blockchance = StartBlockChance;
							AI_AnimC.SetBool("BigStepForward",true);}
						else{
							// MakesSense runs from 0 to 999. With StepCounter 0, only 801 to 999
							// (about 20% of rolls) restore the normal block chance; the rest force
							// it to 100.
							int MakesSense = Random.Range(0,1000);
							if(MakesSense > 800-StepCounter){
								AI_AnimC.SetBool("Injured",true);
								GetComponent<AICombat>().Blockchance = StartBlockChance;}
							else{
								AI_AnimC.SetBool("Injured",true);
								GetComponent<AICombat>().Blockchance = 100;
								// Delays the next decision until Timer reaches 2.65 instead of
								// 0.65.
								Add_ExtraTime = 2;

							}
						}
					}
					else if(Distance > 2.05f+RandomDistance){
						// Mid range, between 2.05 and 2.5 plus RandomDistance, uses a single
						// StepForward and clears the extra delay.
						if(!GetComponent<InputScript>().NoPunchesKnockedOn){
							AI_AnimC.SetBool("StepForward",true);
							GetComponent<AICombat>().Blockchance = StartBlockChance;
							Add_ExtraTime = 0;}
						else{
							ResetMovement();
							// Same roll as in the far branch, but Add_ExtraTime is left unchanged
							// in both outcomes.
							int MakesSense = Random.Range(0,1000);
							if(MakesSense > 800-StepCounter){
								AI_AnimC.SetBool("Injured",true);
								GetComponent<AICombat>().Blockchance = StartBlockChance;}
							else{
								AI_AnimC.SetBool("Injured",true);
								GetComponent<AICombat>().Blockchance = 100;
							}
						}
					}
					else{
						// Close range picks 1 to 24 (upper bound excluded) for MoveRandom2. Of
						// these values, 12 step in or rotate, 6 call Escape, 3 call
						// DefensiveMovement and 3 side-step.
						RandomMovementInt = Random.Range(1,25);
						if(!GetComponent<InputScript>().NoPunchesKnockedOn){
							Add_ExtraTime = 0;
							GetComponent<AICombat>().Blockchance = StartBlockChance;
							MoveRandom2();}
						else{
							ResetMovement();
							int MakesSense = Random.Range(0,1000);
							if(MakesSense > 800-StepCounter){
								GetComponent<AICombat>().Blockchance = StartBlockChance;
								AI_AnimC.SetBool("Injured",true);
								// Both outcomes here delay the next decision until Timer reaches
								// 2.65.
								Add_ExtraTime = 2;}
							else{
								AI_AnimC.SetBool("Injured",true);
								GetComponent<AICombat>().Blockchance = 100;
								Add_ExtraTime = 2;

							}
						}
					}



				}
			}
			else{
				//Low On Health, keep distance at all times.
				if(GetComponent<InputScript>().NoPunchesKnockedOn == false && Timer > 0.25f){

					// The low-energy path runs whenever Timer passes 0.25 and this fighter is not
					// knocked down; beyond 2.35 it still closes in with a big step.
					if(Distance > 2.35f){
						ResetMovement();
						AI_AnimC.SetBool("BigStepForward",true);
					}
					
					else{
						ResetMovement();
						// Within 2.55 of RingMiddle the fighter backs away, or steps in when the
						// opponent is knocked down; further out it side-steps right instead.
						ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
						                                      RingMiddle.position);		
						if(ringmiddleDistance < 2.55f){
							if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
								AI_AnimC.SetBool("BigStepBackward",true);}
							else{
								AI_AnimC.SetBool("BigStepForward",true);
							}
						}
						else if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
							AI_AnimC.SetBool("BigStepRight",true);}
						else{
							AI_AnimC.SetBool("BigStepForward",true);}
						
					}
					// Both are reset so the low-energy cadence restarts from 0 without the extra
					// delay.
					Add_ExtraTime = 0;
					Timer = 0;
				}
			}
		}

	}


	/// <summary>
	/// Clears all eight step bools and sets IdleInt to 0. The move-picking methods here only set
	/// flags, so this must run before them or earlier flags stay on.
	/// </summary>
	public void ResetMovement(){
		AI_AnimC.SetBool("StepBackward",false);
		AI_AnimC.SetBool("StepRight",false);
		AI_AnimC.SetBool("StepForward",false);
		AI_AnimC.SetBool("StepLeft",false);
		AI_AnimC.SetBool("BigStepLeft",false);
		AI_AnimC.SetBool("BigStepRight",false);
		AI_AnimC.SetBool("BigStepBackward",false);
		AI_AnimC.SetBool("BigStepForward",false);
		AI_AnimC.SetInteger("IdleInt",0);
	}

	/// <summary>
	/// Uses the Distance cached by Update: above 2 it steps in, otherwise it takes a big step back.
	/// In both cases it lowers the guard by clearing BlockUp and resetting the AICombat found on
	/// the Animator's GameObject.
	/// </summary>
	public void DefensiveMovement2(){
		if(GetComponent<InputScript>().NoPunchesKnockedOn == false){
			Debug.Log("DefensiveMovement2");
			ResetMovement();
			if(Distance > 2){
				AI_AnimC.SetBool("StepForward",true);}
			else{
				AI_AnimC.SetBool("BigStepBackward",true);
			}
			AI_AnimC.SetBool("BlockUp",false);
			AI_AnimC.GetComponent<AICombat>().BlockTimer = 0;
			AI_AnimC.GetComponent<AICombat>().BlockingBool = false;
		}
		else{
			
		}
	}

	public void DefensiveMovement(){
		if(GetComponent<InputScript>().NoPunchesKnockedOn == false){
			Debug.Log("DefensiveMovement");
			// The int roll runs from 1000 to 5498 and the division is integer, giving 1 to 5.
			// Values 1 to 4 each cover 1000 rolls and 5 only 499, so case 5 comes up about 11% of
			// the time.
			int RandomMovement = Mathf.FloorToInt(Random.Range(1000,5499)/1000);
			switch (RandomMovement){
				
				
			case 5: //Slide RIGHT
				// Within 2.55 of the ring middle, the sideways slide is replaced by a step back,
				// or a step in when the opponent is knocked down.
				ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
				                                      RingMiddle.position);		
				if(ringmiddleDistance < 2.55f){
					if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
						AI_AnimC.SetBool("StepBackward",true);}
					else{
						AI_AnimC.SetBool("StepForward",true);
					}
				}
				else{
					AI_AnimC.SetBool("StepRight",true);}
				
				break;
				
			case 4: //Slide LEFT
				ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
				                                      RingMiddle.position);		
				if(ringmiddleDistance < 2.55f){
					if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
						AI_AnimC.SetBool("StepBackward",true);}
					else{
						AI_AnimC.SetBool("StepForward",true);
					}
				}
				else{
					AI_AnimC.SetBool("StepLeft",true);}
				
				break;
				
			case 3: //Slide LEFT
				AI_AnimC.SetBool("StepLeft",true);
				
				break;
			case 2: //Slide LEFT
				ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
				                                      RingMiddle.position);		
				if(ringmiddleDistance < 2.55f){
					if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
						AI_AnimC.SetBool("StepBackward",true);}
					else{
						AI_AnimC.SetBool("StepForward",true);
					}
				}
				else{
					AI_AnimC.SetBool("StepLeft",true);}
				
				break;
				
			case 1: //Slide LEFT
				AI_AnimC.SetBool("StepLeft",true);
				
				break;
				
			default:
				print ("Incorrect intelligence level.");
				break;
			}
		}
	}

	public void Escape(){
		if(GetComponent<InputScript>().NoPunchesKnockedOn == false){
			// Rolls 1 to 3 the same way: case 3 covers 499 of 2499 values (about 20%), and cases 1
			// and 2 about 40% each.
			int RandomMovement = Mathf.FloorToInt(Random.Range(1000,3499)/1000);
			switch (RandomMovement){
				
				
			case 3: //Big STEP LEFT
				// Big side steps become a big step in whenever the opponent is knocked down.
				if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
					AI_AnimC.SetBool("BigStepLeft",true);}
				else{
					AI_AnimC.SetBool("BigStepForward",true);}
				break;
				
				
			case 2:
				//Big STEP RIGHT
				if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
					AI_AnimC.SetBool("BigStepRight",true);}
				else{
					AI_AnimC.SetBool("BigStepForward",true);}
				break;
				
				
			case 1:
				// Near the ring middle this backs away instead of sliding left.
				ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
				                                      RingMiddle.position);		
				if(ringmiddleDistance < 2.55f){
					if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
						AI_AnimC.SetBool("BigStepBackward",true);}
					else{
						AI_AnimC.SetBool("BigStepForward",true);
					}
				}
				else{
					if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
						AI_AnimC.SetBool("BigStepLeft",true);}
					else{
						AI_AnimC.SetBool("BigStepForward",true);}
				}
				break;
				
			default:
				print ("Incorrect intelligence level.");
				break;
			}
		}
		else{
			// When this fighter is knocked down, it only raises the guard.
			AI_AnimC.SetBool("BlockUp",true);
		}
	}

	public void WaitForOpponent(){
		// Picks IdleInt 1 to 5, with 5 at about half the weight of the others. The roll is made
		// even when the fighter is knocked down, in which case only BlockUp is set.
		int RandomMovement = Mathf.FloorToInt(Random.Range(1000,5499)/1000);
		if(GetComponent<InputScript>().NoPunchesKnockedOn == false){
			switch (RandomMovement){
				
				
			case 5: //Wait
				AI_AnimC.SetInteger("IdleInt",5);
				
				break;
			case 4: //Wait
				AI_AnimC.SetInteger("IdleInt",4);
				
				break;
			case 3: //Wait
				AI_AnimC.SetInteger("IdleInt",3);
				
				break;
			case 2: //Wait
				AI_AnimC.SetInteger("IdleInt",2);
				
				break;
			case 1: //Wait
				AI_AnimC.SetInteger("IdleInt",1);
				
				break;
				
			default:
				print ("Incorrect intelligence level.");
				break;
			}
		}
		else{
			AI_AnimC.SetBool("BlockUp",true);
		}
	}
	
	public void RotationMovement(){
		// Rolls 1 to 8. Cases 6 to 8 idle (2499 of 7499 values, about a third); 1 and 5 slide
		// right; 3 and 4 slide left; 2 slides left unless near the ring middle. NoPunchesKnockedOn
		// is not checked.
		int RandomMovement = Mathf.FloorToInt(Random.Range(1000,8499)/1000);
		switch (RandomMovement){
			
			
		case 8: //IDLE
			AI_AnimC.SetInteger("IdleInt",1);
			
			break;
		case 7: //IDLE
			AI_AnimC.SetInteger("IdleInt",1);
			
			break;
		case 6: //IDLE
			AI_AnimC.SetInteger("IdleInt",1);
			
			break;
		case 5: //Slide Right
			AI_AnimC.SetBool("StepRight",true);
			
			break;
			
		case 4: //Slide LEFT
			AI_AnimC.SetBool("StepLeft",true);
			
			break;
		case 3: //Slide LEFT
			AI_AnimC.SetBool("StepLeft",true);
			
			break;
		case 2: //Slide LEFT
			ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
			                                      RingMiddle.position);		
			if(ringmiddleDistance < 2.55f){
				if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
					AI_AnimC.SetBool("StepBackward",true);}
				else{
					AI_AnimC.SetBool("StepForward",true);
				}
			}
			else{
				AI_AnimC.SetBool("StepLeft",true);}
			
			break;
			
		case 1: //Slide Right
			AI_AnimC.SetBool("StepRight",true);
			
			break;
			
		default:
			print ("Incorrect intelligence level.");
			break;
		}
	}

	/// <summary>
	/// Acts on the RandomMovementInt set by Update and does not clear flags itself, relying on
	/// Update's earlier ResetMovement call.
	/// </summary>
	public void MoveRandom2(){


		switch (RandomMovementInt){

		case 25:
		{
			// A LookAtScript Distance above 1.05 leaves room to step forward; closer than that,
			// the fighter rotates instead.
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);
			}
			else{
				RotationMovement();
			}
			break;
		}


		
		case 24:
		Escape();
			break;
			
		case 23:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);
			}
			else{
				RotationMovement();
			}
			break;
		}

			
		case 22:
		DefensiveMovement();
			break;
			
		case 21:
		Escape();
			break;
			
		case 20:
		{
			ringmiddleDistance = Vector3.Distance(this.gameObject.transform.position,
			                                      RingMiddle.position);		
			if(ringmiddleDistance < 2.55f){
				if(OtherPlayer.GetComponent<InputScript>().NoPunchesKnockedOn == false){
					AI_AnimC.SetBool("StepBackward",true);}
				else{
					AI_AnimC.SetBool("StepForward",true);
				}
			}
			else{
				AI_AnimC.SetBool("StepRight",true);}
		break;
		}

		case 19:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);
			}
			else{
				RotationMovement();
			}
			break;
		}

		case 18:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				// Block roll: RandomMovement runs from 0 to 99, so Blockchance 30 blocks on 0 to
				// 29 (30%) and Blockchance 100 always blocks. It is only tried while Animator
				// layer 5 is in the state named New State.
				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						// RandomBlockChanceTimer gets 0.00 to 0.99 and BlockTimer restarts, while
						// BlockingBool marks the guard as up for AICombat.
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 17:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 16:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				// Case 16, like case 7, also rolls for MediumDefensiv fighters.
				if(DefensivBool || MediumDefensiv){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 15:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 14:
			Escape();
			break;

		case 13:
			Escape();
			break;

		case 12:
			DefensiveMovement();
			break;

		case 11:
			Escape();
			break;

		case 10:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
					int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		// Cases 22, 12 and 9 all lead to DefensiveMovement.
		case 9:
		DefensiveMovement();
			break;

		case 8:
		Escape();
			break;

		case 7:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool || MediumDefensiv){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 6:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 5:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
					int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}

			}
			else{
				RotationMovement();
			}
			break;
		}

		case 4:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}


			}
			else{
				RotationMovement();
			}
			break;
		}

		// Case 3 always slides left, with no ring-middle check.
		case 3:
		AI_AnimC.SetBool("StepLeft",true);
			break;

		case 2:
		{
			if(GetComponent<LookAtScript>().Distance > 1.05f){
				AI_AnimC.SetBool("StepForward",true);

				if(DefensivBool){
				int RandomMovement = Random.Range(0,100);
				if(AI_AnimC.GetCurrentAnimatorStateInfo(5).IsName("New State")){
					if(GetComponent<AICombat>().Blockchance > RandomMovement){
						AI_AnimC.SetBool("BlockUp",true);
						GetComponent<AICombat>().RandomBlockChanceTimer = Random.Range(0,100)/100f;
						GetComponent<AICombat>().BlockTimer = 0;
						GetComponent<AICombat>().BlockingBool = true;
					}
					else{
						GetComponent<AICombat>().BlockingBool = false;
						AI_AnimC.SetBool("BlockUp",false);}}}


			}
			else{
				RotationMovement();
			}
			break;
		}

		// Case 1 always slides right, with no ring-middle check.
		case 1: 
		AI_AnimC.SetBool("StepRight",true);
			break;
			
		default:
			// Any other value only prints a message and sets no movement flag.
			print ("Incorrect intelligence level.");
		break;
		}
	}



}
