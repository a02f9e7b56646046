/*
 * Drives a computer-controlled fighter's stand-up and ground combat by writing Animator
 * parameters. Update does its work on every fifth frame. It advances a ground-event timer that may
 * start a clinch or a takedown. It advances an attack timer that rolls RandomAttack and hands it
 * to CombatAI3, CombatAI or ON_GroundAI, and it times out blocks. The dispatchers call
 * single-strike methods, which alternate left and right variants through the shared
 * LastPunchLeftBool, and start coroutines that queue two follow-up strikes while NoMoreAttack
 * pauses the timer. The takedown and clinch methods set GroundBool2 or NoAttacksAIBool2, freeze
 * both bodies' physics, place the fighters and hand control to the corner mini-game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class AICombat : MonoBehaviour {

	/// <summary>
	/// Counts finishers (elbow or hammer slam) landed from on top in ON_GroundAI. Once it reaches 3
	/// and the player is in a defender state, a random submission starts and the count returns to
	/// 0.
	/// </summary>
	public int Submission_ON_TopCounter;

	/// <summary>
	/// Shared by RandomSuperHit and RandomSuperKick. Each special move raises it, so the next
	/// special of either kind needs five more counted strikes, because the strike total is
	/// integer-divided by 5.
	/// </summary>
	public int SuperPunchesCounter2;

	/// <summary>
	/// Number of clinch events started from Update. A new clinch is tried only while this is 0, and
	/// the takedown in the same pass only while it is below GroundFighterInt.
	/// </summary>
	public int NoTMoreThenOneClinchEvent2;

	/// <summary>
	/// Clinches started from Update; a new one is allowed only while this stays below
	/// GroundFighterInt.
	/// </summary>
	public int ClinchTwice2;

	public int NO_Clinch_Counter2;

	/// <summary>
	/// While true, GroundTakeDowns does nothing, ClinchFunction refuses to start and Update skips
	/// its timed ground events. The takedown and clinch methods set it on both fighters.
	/// </summary>
	public bool NoEventBool;

	/// <summary>
	/// Selects, in ON_GroundAI, between bottom moves (regular attacks, submission from below) and
	/// top moves (elbow or hammer slam, then submissions).
	/// </summary>
	public bool AI_IsON_TOP_Ground_Bool;

	public Animator AI_Animator;

	/// <summary>
	/// Move selector written by Update just before each dispatch. It is 1 to 20 for close-range
	/// CombatAI3, 1 to 9 for CombatAI, and 1 or 2 for far-range CombatAI3 and for ON_GroundAI.
	/// </summary>
	public int RandomAttack;

	/// <summary>
	/// Attack parameter values played in turn by RandomSuperHit, indexed by SuperPunchesCounter and
	/// wrapping back to the start. It must hold at least one entry when a super hit fires.
	/// </summary>
	public List<int> SuperPunchesF = new List<int> ();

	/// <summary>
	/// Attack values played in turn by RandomSuperKick through SuperKicksCounter, with the same
	/// wrap and the same non-empty requirement.
	/// </summary>
	public List<int> SuperKicksF = new List<int> ();

	/// <summary>
	/// Takedown sequence read by GroundTakeDowns: an entry of 1 plays the slam, 2 plays the
	/// throw-down, and any other value does nothing.
	/// </summary>
	public List<int> TakeDownList = new List<int> ();

	public TouchScript touchscript;

	public GameObject JoyStickGO;

	public bool TutorialBool;

	int SuperPunch;

	Vector3 Dir;

	/// <summary>
	/// Start replaces this and TackleScript with the components found on this object, whatever the
	/// Inspector held.
	/// </summary>
	public InputScript AI_Inputscript;

	public Tackle TackleScript;

	HealthScript AI_HealthScript;

	public LookAtScript playerLookAtScript;

	LookAtScript AI_LoockAtScript;

	HealthScript player1HealthScript;

	public bool MultiplayerBool;

	/// <summary>
	/// Next index into SuperPunchesF; it is reset to 0 after the last entry.
	/// </summary>
	int SuperPunchesCounter;

	/// <summary>
	/// Compared with neededSpecialPunches in ON_GroundAI. Only when it exceeds that need does a
	/// ground finisher replace a regular attack, and every takedown resets it to 0.
	/// </summary>
	public int SpecialAttackPunches;

	public int neededSpecialPunches;

	public bool GroundBool2;

	int SuperKicksCounter;

	/// <summary>
	/// Counts super kicks fired. RandomSuperKick adds it to TotalPunches, in place of kicks, when
	/// testing its threshold.
	/// </summary>
	int counterinty;

	/// <summary>
	/// Shared by all single-strike methods. False makes the next strike play its first Attack value
	/// and set the flag; true plays the second value and clears it. Consecutive strikes therefore
	/// alternate sides even across different moves.
	/// </summary>
	public bool LastPunchLeftBool;

	/// <summary>
	/// True while a double-attack coroutine runs; Update's stand-up attack timer does not advance
	/// meanwhile.
	/// </summary>
	bool NoMoreAttack;

	int RandomDoubleAttack;

	/// <summary>
	/// Advanced by Time.deltaTime * 5 on every fifth frame, which tracks elapsed seconds at a
	/// steady frame rate. Setting it to -3 delays the next timed attack, and setting it to 4 puts
	/// it past the stand-up thresholds.
	/// </summary>
	public float AttackTimer;

	public AIMovement AIMovement;

	public Animator Player1Animator;

	/// <summary>
	/// Subtracted from the stand-up attack thresholds: with 0.5, the close-range attack fires once
	/// AttackTimer passes 1.45 instead of 1.95.
	/// </summary>
	public float MoreAgressivF;

	/// <summary>
	/// True while the AI holds a block. CombatAI3, CombatAI, the double-attack coroutines and
	/// Update's stand-up timer do nothing while it is set, and Update clears it once BlockTimer
	/// passes its limit.
	/// </summary>
	public bool BlockingBool;

	public float BlockTimer;

	/// <summary>
	/// Percent chance to block in RandomBlock. Range(0, 100) returns 0 to 99, so a value of 30
	/// blocks on rolls 0 to 29, thirty times in a hundred. Start copies it into
	/// AIMovement.StartBlockChance.
	/// </summary>
	public float Blockchance ;

	/// <summary>
	/// When true, the strike methods, the stand-up dispatchers and the stand-up timer do nothing;
	/// the clinch methods set it on the AI.
	/// </summary>
	public bool NoAttacksAIBool2;

	public List<float> RangeList = new List<float>();

	/// <summary>
	/// Ground-event clock in Update. A check happens once it passes 19, and after each qualifying
	/// check it drops to -30, so the next check comes about 49 timer units later.
	/// </summary>
	float GroundTimerF;

	public bool GroundStartedBool;

	/// <summary>
	/// Percent chance of a ground or clinch event at each check, compared against a roll of 0 to
	/// 99.
	/// </summary>
	public float RandomGroundF;

	/// <summary>
	/// When true, Update skips ON_GroundAI while GroundBool2 is set. A submission from on top sets
	/// it, and a new takedown clears it.
	/// </summary>
	public bool DeactivateGroundForNow;

	/// <summary>
	/// Frame counter that limits Update's logic to every fifth frame.
	/// </summary>
	int notEveryFrame;

	/// <summary>
	/// Takedown attempts started by Update. New ones are allowed while it is at most
	/// GroundFighterInt, so up to GroundFighterInt + 1 attempts are made.
	/// </summary>
	public int NotMoreThenTwoGround;
	/// <summary>
	/// Update starts events only while this is 0; the takedown and clinch methods set it to 0.
	/// </summary>
	public int notmorenow;
	/// <summary>
	/// Set when an attack is due but energy is 20 or less. In multiplayer it keeps the AI blocking
	/// and retreating until its energy exceeds 60.
	/// </summary>
	public bool gotoncebelow20;

	/// <summary>
	/// Divisor and cap for ground events. Events need the AI's TotalPunches above 60 /
	/// GroundFighterInt, which is integer division (2 gives 30, 7 gives 8), and the clinch and
	/// takedown counts are bounded by it. It must not be 0.
	/// </summary>
	public int GroundFighterInt;

	/// <summary>
	/// A value from 0 to 0.99 subtracted from the 1.25 block-hold limit. In multiplayer Update
	/// re-rolls it each tick as 0 to -0.99, which lengthens the hold to between 1.25 and 2.24.
	/// </summary>
	public float RandomBlockChanceTimer;

	public bool runBool;

	public CameraScript CamScript;

	/// <summary>
	/// Distance recorded when a slam or throw-down starts.
	/// </summary>
	public float StartTackleDistance;

	/// <summary>
	/// Written with Player2SpeedF to the Speed parameters of the two Animators, after Rebind, when
	/// a takedown starts.
	/// </summary>
	public float Player1SpeedF;

	public float Player2SpeedF;

	public Controller ControllerPlayer1;

	public MidPosition MidPositionScript;

	/// <summary>
	/// Index into TakeDownList; GroundTakeDowns advances it before reading.
	/// </summary>
	int GroundTakeDown_Counter;

	public CornerMiniGame MiniGameBorderScript;

	bool ClinchPosFixBool;

	public Transform ClinchStayPos;

	/// <summary>
	/// While true, Update's timed clinches and takedowns are skipped.
	/// </summary>
	public bool NotCloseToTheEndOfTheRound;


	/// <summary>
	/// Caches components from this object. Player1Animator must already be assigned, since
	/// player1HealthScript is read from its object and Update scans that script's list at ground
	/// checks.
	/// </summary>
	void Start () {

		AI_Inputscript = GetComponent<InputScript>();
		TackleScript = GetComponent<Tackle>();
		AI_HealthScript = GetComponent<HealthScript> ();
		AI_LoockAtScript = GetComponent<LookAtScript> ();
		player1HealthScript = Player1Animator.GetComponent<HealthScript> ();
		AIMovement.StartBlockChance = Blockchance;
	}

	/// <summary>
	/// Stand-up dispatcher for RandomAttack 1 to 20. It acts only when the AI is not blocking,
	/// Animator layers 4, 6 and 3 are in their idle states, and no knock, ground state or attack
	/// ban is active. Values 15 to 20 try a special move once TotalPunches exceeds 5, otherwise
	/// they fall back to a jab plus follow-up. Values 1 to 14 map to fixed strikes, most with a
	/// follow-up coroutine. For example, 12 plays TapJabBody then DoubleAttackAI3, and 3 plays
	/// SwipeUP alone.
	/// </summary>
	public void CombatAI3 () {
		if (!BlockingBool) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && !AI_Animator.GetBool ("BlockUp")) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !AI_Inputscript.NoPunchesKnockedOn) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2 && !NoAttacksAIBool2) {
						AI_Animator.SetBool ("BlockUp", false);
						BlockTimer = 0;
						BlockingBool = false;

						switch (RandomAttack) {
						case 20:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperKick ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 19:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperHit ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 18:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperKick ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 17:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperHit ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 16:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperKick ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 15:
							if (AI_Inputscript.TotalPunches > 5) {
								RandomSuperHit ();
							}else {
								TapJabHead ();
								StartCoroutine (DoubleAttackAI ());
							}
							break;
						case 14:
							SwipeR ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 13:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 12:
							TapJabBody ();
							StartCoroutine (DoubleAttackAI3 ());
							break;
						case 11:
							SwipeRLow ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 10:
							SwipeDown ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 9:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 8:
							SwipeR ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 7:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 6:
							SwipeDown ();
							StartCoroutine (DoubleAttackAI3 ());
							break;
						case 5:
							SwipeR ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 4:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 3:
							SwipeUP ();
							break;
						case 2:
							SwipeR ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 1:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Public entry that skips all Animator state checks and needs only the AI off the ground. It
	/// always drops the block, and acts only on RandomAttack 19 (super hit) and 20 (super kick),
	/// and only when TotalPunches exceeds 5.
	/// </summary>
	public void CombatAI_Counter () {
		if (!GroundBool2) {
			AI_Animator.SetBool ("BlockUp", false);
			BlockTimer = 0;
			BlockingBool = false;

			switch (RandomAttack) {
			case 20:
				if (AI_Inputscript.TotalPunches > 5) {
					RandomSuperKick ();
				}
				break;
			case 19:
				if (AI_Inputscript.TotalPunches > 5) {
					RandomSuperHit ();
				}
				break;
			}
		}
	}


	/// <summary>
	/// Mid-range dispatcher for RandomAttack 1 to 9. It uses the same gates as CombatAI3 plus
	/// DodgeInt being 0, and values 7 to 9 all give a jab followed by DoubleAttackAI2.
	/// </summary>
	void CombatAI () {
		if (!BlockingBool) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !AI_Inputscript.NoPunchesKnockedOn) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2 && !NoAttacksAIBool2) {
						AI_Animator.SetBool ("BlockUp", false);
						BlockTimer = 0;
						BlockingBool = false;

						switch (RandomAttack) {

						case 9:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 8:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 7:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 6:
							SwipeDown ();
							StartCoroutine (DoubleAttackAI3 ());
							break;
						case 5:
							SwipeR ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 4:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						case 3:
							SwipeUP ();
							StartCoroutine (DoubleAttackAI3 ());
							break;
						case 2:
							SwipeR ();
							StartCoroutine (DoubleAttackAI2 ());
							break;
						case 1:
							TapJabHead ();
							StartCoroutine (DoubleAttackAI ());
							break;
						}
					}
				}
			}
		}

	}


	/// <summary>
	/// Ground dispatcher, called by Update whenever AttackTimer passes 0.45 while GroundBool2 is
	/// set, with RandomAttack 1 or 2. From below, case 2 may start Submission2 once special punches
	/// exceed the need, and case 1 only does regular attacks. From on top, both cases land a
	/// finisher once the special count exceeds the need. A third finisher, with the player in a
	/// defender state, starts a random submission.
	/// </summary>
	void ON_GroundAI () {
		AI_Animator.SetBool ("BlockUp", false);
		BlockTimer = 0;
		BlockingBool = false;
		switch (RandomAttack) {
		case 2:
			if (!AI_IsON_TOP_Ground_Bool) {
				if (SpecialAttackPunches <= neededSpecialPunches) {
					TackleScript.RegularAttacks ();
				} else if (Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("IdleAttacker") && !AI_IsON_TOP_Ground_Bool ||
				           Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("Ground_RightJab") && !AI_IsON_TOP_Ground_Bool ||
				           Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("GroundLeftJab") && !AI_IsON_TOP_Ground_Bool) {
					// Reached only with the player's layer 5 in IdleAttacker, Ground_RightJab or
					// GroundLeftJab. In any other state SpecialAttackPunches stays above the need
					// and this call plays nothing.
					if (!TutorialBool) {
						TackleScript.Submission2 (0);
					}
					SpecialAttackPunches = 0;
				}
			}else {
					if (SpecialAttackPunches <= neededSpecialPunches) {
						TackleScript.RegularAttacks ();
					} else {
						Submission_ON_TopCounter++;
					TackleScript.ElbowGround();
						SpecialAttackPunches = 0;
					}
					// Tested on every on-top call, not only after a finisher, so a count already
					// at 3 triggers as soon as the player enters a defender state.
					if (Submission_ON_TopCounter >= 3) {
						if (Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("IdleDefender") && AI_IsON_TOP_Ground_Bool ||
						    Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("RightPunchDefender") && AI_IsON_TOP_Ground_Bool ||
						    Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("LeftPunchDefender") && AI_IsON_TOP_Ground_Bool) {
							Submission_ON_TopCounter = 0;
							SpecialAttackPunches = 0;
							if (!TutorialBool) {
								RandomSubmissionEvent ();
							}
							// Stops Update's ground branch from calling this method, and the -3
							// timer pushes the next timed attack further away.
							DeactivateGroundForNow = true;
							AttackTimer = -3;

						}
					}
			}
			break;
		case 1:
			if (!AI_IsON_TOP_Ground_Bool) {

				TackleScript.RegularAttacks ();
			}else {
					if (SpecialAttackPunches <= neededSpecialPunches) {
						TackleScript.RegularAttacks ();
					} else {
						TackleScript.HammerSlamGroundF();
						Submission_ON_TopCounter++;
						SpecialAttackPunches = 0;
					}


					if (Submission_ON_TopCounter >= 3) {
						if (Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("IdleDefender") && AI_IsON_TOP_Ground_Bool ||
						    Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("RightPunchDefender") && AI_IsON_TOP_Ground_Bool ||
						    Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("LeftPunchDefender") && AI_IsON_TOP_Ground_Bool) {
							if (!TutorialBool) {
								RandomSubmissionEvent ();
							}
							DeactivateGroundForNow = true;
							Submission_ON_TopCounter = 0;
							AttackTimer = -3;
						}
					}
			}
			break;

		}
	}

	public void RandomSubmissionEvent () {
		// Range(1001, 3049) gives 1001 to 3048, and dividing by 1000 yields 1 for 1001 to 1999, 2
		// for 2000 to 2999 and 3 only for 3000 to 3048. Submission4 therefore comes up 49 times in
		// 2048, while the other two split the rest about evenly.
		int RandomInt = UnityEngine.Random.Range (1001, 3049);
		RandomInt = RandomInt / 1000;
		if (RandomInt == 1) {
			TackleScript.Submission1 ();
		}

		if (RandomInt == 2) {
			TackleScript.Submission5 ();
		}

		if (RandomInt == 3) {
			TackleScript.Submission4 ();
		}

	}

	/// <summary>
	/// Plays the next move from SuperPunchesF when the combined punch and kick count,
	/// integer-divided by 5, reaches SuperPunchesCounter2; otherwise it plays a jab and follow-up.
	/// For example, with SuperPunchesCounter2 at 2, a total of 10 passes and 9 falls back. The
	/// TotalPunches increment counts the super hit toward later thresholds.
	/// </summary>
	public void RandomSuperHit () {
		if (!NoAttacksAIBool2) {
			if ((GetComponent<InputScript> ().TotalPunches + GetComponent<InputScript> ().TotalKicks) / 5 >= SuperPunchesCounter2) {
				SuperPunchesCounter2++;
				GetComponent<InputScript> ().TotalPunches++;
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
				BlockTimer = 0;
				AI_Animator.SetInteger ("Attack", SuperPunchesF [SuperPunchesCounter]);
				SuperPunchesCounter++;
				if (SuperPunchesCounter > SuperPunchesF.Count - 1) {
					SuperPunchesCounter = 0;
				}
			} else {
				TapJabHead ();
				StartCoroutine (DoubleAttackAI ());
			}
		}


	}

	/// <summary>
	/// Uses the same gate as RandomSuperHit but counts TotalPunches plus its own kick counter
	/// instead of TotalKicks, and draws from SuperKicksF. Because SuperPunchesCounter2 is shared,
	/// each super of either kind raises the bar for both.
	/// </summary>
	public void RandomSuperKick () {
		if (!NoAttacksAIBool2) {
			if ((GetComponent<InputScript> ().TotalPunches + counterinty) / 5 >= SuperPunchesCounter2) {
				counterinty++;
				SuperPunchesCounter2++;
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
				BlockTimer = 0;
				AI_Animator.SetInteger ("Attack", SuperKicksF [SuperKicksCounter]);
				SuperKicksCounter++;
				if (SuperKicksCounter > SuperKicksF.Count - 1) {
					SuperKicksCounter = 0;
				}
			} else {
				TapJabHead ();
				StartCoroutine (DoubleAttackAI ());
			}
		}


	}

	/// <summary>
	/// Plays Attack 1 or 4 in alternation. If layer 2 is still in LeftJab, the flag is forced true
	/// so the next value is 4. In multiplayer an existing block is left up.
	/// </summary>
	public void TapJabHead () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("LeftJab")) {
				LastPunchLeftBool = true;
			}
			if (!MultiplayerBool) {
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
			}
			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 1);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 4);
				LastPunchLeftBool = false;
			}
		}

	}

	/// <summary>
	/// Alternates Attack 7 and 10, forcing 10 while layer 2 is in LeftJabBody. Unlike the head jab,
	/// it drops the block in multiplayer too.
	/// </summary>
	public void TapJabBody () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("LeftJabBody")) {
				LastPunchLeftBool = true;
			}
			AI_Animator.SetBool ("BlockUp", false);
			BlockingBool = false;

			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 7);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 10);
				LastPunchLeftBool = false;
			}
		}
	}

	/// <summary>
	/// Alternates Attack 2 and 5, forcing 5 while layer 2 is in LeftHook, and drops the block in
	/// every mode.
	/// </summary>
	public void SwipeR () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("LeftHook")) {
				LastPunchLeftBool = true;
			}
			AI_Animator.SetBool ("BlockUp", false);
			BlockingBool = false;
			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 2);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 5);
				LastPunchLeftBool = false;
			}
		}
	}

	/// <summary>
	/// Alternates Attack 8 and 11, forcing 11 while layer 2 is in RightUppercutBody; the block is
	/// dropped only outside multiplayer.
	/// </summary>
	public void SwipeRLow () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("RightUppercutBody")) {
				LastPunchLeftBool = true;
			}
			if (!MultiplayerBool) {
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
			}
			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 8);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 11);
				LastPunchLeftBool = false;
			}
		}

	}

	/// <summary>
	/// Alternates Attack 9 and 12, forcing 12 while layer 2 is in LeftHookBody; the block is
	/// dropped only outside multiplayer.
	/// </summary>
	public void SwipeDown () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("LeftHookBody")) {
				LastPunchLeftBool = true;
			}
			if (!MultiplayerBool) {
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
			}
			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 9);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 12);
				LastPunchLeftBool = false;
			}
		}
	}

	/// <summary>
	/// Alternates Attack 3 and 6, forcing 6 while layer 2 is in LeftUppercut; the block is dropped
	/// only outside multiplayer.
	/// </summary>
	public void SwipeUP () {
		if (!NoAttacksAIBool2) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("LeftUppercut")) {
				LastPunchLeftBool = true;
			}
			if (!MultiplayerBool) {
				AI_Animator.SetBool ("BlockUp", false);
				BlockingBool = false;
			}
			if (!LastPunchLeftBool) {
				AI_Animator.SetInteger ("Attack", 3);
				LastPunchLeftBool = true;
			} else {
				AI_Animator.SetInteger ("Attack", 6);
				LastPunchLeftBool = false;
			}
		}

	}


	/// <summary>
	/// Follow-up combo started after a strike, whose first guard runs at once inside
	/// StartCoroutine; if it fails, nothing happens. Otherwise NoMoreAttack pauses Update's timer,
	/// a jab comes 0.25 s later and a random Attack another 0.5 s later. Each strike fires only if
	/// the guards still hold, since blocking, a knock or a ground state can begin during the waits.
	/// Range(1499, 7499) / 1000 gives 1 for 1499 to 1999 and 2 to 7 above that.
	/// </summary>
	IEnumerator DoubleAttackAI () {
		if (!BlockingBool) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
						NoMoreAttack = true;
						AttackTimer = 0;
						yield return new WaitForSeconds (0.25f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f &&!AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										TapJabHead ();
									}
								}
							}
						}
						yield return new WaitForSeconds (0.5f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										RandomDoubleAttack = UnityEngine.Random.Range (1499, 7499);
										RandomDoubleAttack = RandomDoubleAttack / 1000;
										AI_Animator.SetInteger ("Attack", RandomDoubleAttack);
									}
								}
							}
						}
						// Cleared whether or not the follow-ups fired, so the stand-up timer
						// resumes after about 0.75 s.
						NoMoreAttack = false;
					}
				}
			}
		}

	}

	/// <summary>
	/// Same timing and guards as DoubleAttackAI, with an uppercut (SwipeUP) as the first follow-up.
	/// </summary>
	IEnumerator DoubleAttackAI2 () {
		if (!BlockingBool) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
						NoMoreAttack = true;
						AttackTimer = 0;
						yield return new WaitForSeconds (0.25f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										SwipeUP ();
									}
								}
							}
						}
						yield return new WaitForSeconds (0.5f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AIMovement.Distance < 1.95f && !AI_Animator.GetBool ("BlockUp") && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										RandomDoubleAttack = UnityEngine.Random.Range (1499, 7499);
										RandomDoubleAttack = RandomDoubleAttack / 1000;
										AI_Animator.SetInteger ("Attack", RandomDoubleAttack);
									}
								}
							}
						}
						NoMoreAttack = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same timing and overall condition, with SwipeR as the first follow-up; its distance test
	/// sits alongside the layer-6 check.
	/// </summary>
	IEnumerator DoubleAttackAI3 () {
		if (!BlockingBool) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AI_Animator.GetBool ("BlockUp") == false && AI_Animator.GetInteger("DodgeInt") == 0) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn && AIMovement.Distance < 1.95f) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
						NoMoreAttack = true;
						AttackTimer = 0;
						yield return new WaitForSeconds (0.25f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AI_Animator.GetBool ("BlockUp") == false && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn && AIMovement.Distance < 1.95f) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										SwipeR ();
									}
								}
							}
						}
						yield return new WaitForSeconds (0.5f);
						if (!BlockingBool) {
							if (AI_Animator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv") && AI_Animator.GetBool ("BlockUp") == false && AI_Animator.GetInteger("DodgeInt") == 0) {
								if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock") && !NoAttacksAIBool2 && !AI_Inputscript.NoPunchesKnockedOn && AIMovement.Distance < 1.95f) {
									if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State") && !GroundBool2) {
										RandomDoubleAttack = UnityEngine.Random.Range (1499, 7499);
										RandomDoubleAttack = RandomDoubleAttack / 1000;
										AI_Animator.SetInteger ("Attack", RandomDoubleAttack);
									}
								}
							}
						}
						NoMoreAttack = false;
					}
				}
			}
		}

	}

	/// <summary>
	/// Rolls a block only when layers 6, 5 and 2 are idle (no block, no passive state, no attack).
	/// With attacks allowed and no block held, a successful roll also sets RandomBlockChanceTimer
	/// to 0 to 0.99, shortening this block's hold in Update. When attacks are banned, it resets
	/// BlockCounter and rolls without changing that timer.
	/// </summary>
	public void RandomBlock (bool HeadBlockBool) {
		if (AI_Animator.GetCurrentAnimatorStateInfo (6).IsName ("NoBlock")) {
			if (AI_Animator.GetCurrentAnimatorStateInfo (5).IsName ("New State")) {
				if (AI_Animator.GetCurrentAnimatorStateInfo (2).IsName ("NoAttack")) {
					if (!NoAttacksAIBool2) {
						if (BlockingBool == false) {
							int RandomInt = UnityEngine.Random.Range (0, 100);
							if (AI_Animator.GetCurrentAnimatorStateInfo (5).IsName ("New State")) {
								if (Blockchance > RandomInt) {
									AI_Animator.SetBool ("BlockUp", true);
									RandomBlockChanceTimer = UnityEngine.Random.Range (0, 100) / 100f;
									BlockTimer = 0;
									BlockingBool = true;
								} else {
									BlockingBool = false;
									AI_Animator.SetBool ("BlockUp", false);
								}
							}
						}else {
							// With a block already held, this path only resets BlockCounter to 0.
							AI_HealthScript.BlockCounter = 0;
							if (!BlockingBool) {
								int RandomInt = UnityEngine.Random.Range (0, 100);
								if (Blockchance > RandomInt) {
									AI_Animator.SetBool ("BlockUp", true);
									BlockTimer = 0;
									BlockingBool = true;
								} else {
									BlockingBool = false;
									AI_Animator.SetBool ("BlockUp", false);
								}
							}
							AI_HealthScript.BlockCounter = 0;
						}
					}else {
						AI_HealthScript.BlockCounter = 0;
						if (!BlockingBool) {
							int RandomInt = UnityEngine.Random.Range (0, 100);
							if (Blockchance > RandomInt) {
								AI_Animator.SetBool ("BlockUp", true);
								BlockTimer = 0;
								BlockingBool = true;
							} else {
								BlockingBool = false;
								AI_Animator.SetBool ("BlockUp", false);
							}
						}
						AI_HealthScript.BlockCounter = 0;
					}
				}

			}
		}
	}

	/// <summary>
	/// Runs its logic on every fifth frame, in this order: the timed clinch or takedown check, the
	/// stand-up or ground attack timer, block release, low-energy defence, defensive movement on
	/// critical counts, and forced block drops when the player is weak or knocked.
	/// </summary>
	void Update () {

		// The Z and U keys start a takedown or a random submission directly, outside the timers
		// and the every-fifth-frame gate.
		if (Input.GetKeyDown ("z")) {
			GroundTakeDowns ();
		}

		if (Input.GetKeyDown ("u")) {
			RandomSubmissionEvent ();
		}

		// Because only one frame in five gets past here, each timer adds deltaTime * 5, which
		// matches elapsed seconds at a steady frame rate: five 0.02 s frames add 0.1.
		notEveryFrame++;
		if (notEveryFrame % 5 == 0) {
			notEveryFrame = 0;

			if (!TutorialBool) {
				
				GroundTimerF += Time.deltaTime * 5;

				// A check needs the timer past 19 and both fighters in the ring.
				if (GroundTimerF > 19 && MidPositionScript.PlayersInTheRing == 2) {

					if (!NoEventBool) {
						if (!GroundBool2) {
							if (!GroundStartedBool) {
								// Also needs the player's layer 5 idle, a distance between 0.35
								// and 1.4, and enough AI punches. For example, GroundFighterInt 3
								// requires more than 20 punches.
								if (Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("New State") && AI_LoockAtScript.Distance > 0.35f && AI_LoockAtScript.Distance < 1.4f && GetComponent<InputScript> ().TotalPunches > 60 / GroundFighterInt) {
									// Range(0, 10000) / 100 gives a roll of 0 to 99. With
									// RandomGroundF 50, an event is tried on rolls 0 to 49, and
									// rolls below 45 first try a clinch.
									int RandomInt = UnityEngine.Random.Range (0, 10000);
									RandomInt /= 100;
									if (RandomGroundF > RandomInt) {
										if (RandomInt < 45) {
											if (!NotCloseToTheEndOfTheRound) {
												// Scans the player's special list: a "CD" entry may
												// start a plain clinch and a "CK" entry a knee
												// clinch. Both require NoTMoreThenOneClinchEvent2 to
												// be 0, so at most one clinch call is made per scan,
												// and the counters rise even if the clinch method's
												// own distance check refuses.
												for (int i = 0; i < player1HealthScript.SpecialGenerationList.Count; i++) {
													if (player1HealthScript.SpecialGenerationList [i] == "CD") {
														
														if (ClinchTwice2 < GroundFighterInt) {
															if (NoTMoreThenOneClinchEvent2 == 0) {
																if (notmorenow == 0) {
																	if (GetComponent<InputScript> ().TotalPunches > 60 / GroundFighterInt) {
																		ClinchFunction ();
																		ClinchTwice2++;
																		NoTMoreThenOneClinchEvent2++;
																		NO_Clinch_Counter2++;
																	}
																}
															}
														}
													}
													if (player1HealthScript.SpecialGenerationList [i] == "CK") {

														if (ClinchTwice2 < GroundFighterInt) {
															if (NoTMoreThenOneClinchEvent2 == 0) {
																if (notmorenow == 0) {
																	if (GetComponent<InputScript> ().TotalPunches > 60 / GroundFighterInt) {
																		Clinch_Knee_Kick ();
																		ClinchTwice2++;
																		NoTMoreThenOneClinchEvent2++;
																		NO_Clinch_Counter2++;
																	}
																}
															}
														}
													}
												}
												// After the scan, a takedown is still tried when the
												// clinch count is below GroundFighterInt, though
												// GroundTakeDowns returns without acting whenever
												// NoEventBool is set.
												if (NoTMoreThenOneClinchEvent2 < GroundFighterInt) {
													if (NotMoreThenTwoGround <= GroundFighterInt) {
														if (notmorenow == 0) {
															if (GetComponent<InputScript> ().TotalPunches > 60 / GroundFighterInt) {
																NotMoreThenTwoGround++;
																GroundTakeDowns ();
															}
														}
													}
												}
											}

										} else {
											// Rolls from 45 up to RandomGroundF skip clinches and
											// go straight to a takedown.
											if (!NotCloseToTheEndOfTheRound) {
												if (NotMoreThenTwoGround <= GroundFighterInt) {
													if (notmorenow == 0) {
														if (GetComponent<InputScript> ().TotalPunches > 60 / GroundFighterInt) {
															NotMoreThenTwoGround++;
															GroundTakeDowns ();
														}
													}
												}
											}
										}
									}
									// Reset after every qualifying check, even when the roll
									// fails, so the next chance comes about 49 units later.
									GroundTimerF = -30;
								}
							}

						}

					}
				}
			}


			// The stand-up timer advances only when attacks are allowed, no block or knock is
			// active, layer 3 is idle and no combo is running. The player's layer 5 must also be
			// idle for an attack to fire.
			if (!GroundBool2) {
				if (!NoAttacksAIBool2 && !BlockingBool && !AI_Inputscript.NoPunchesKnockedOn) {
					if (AI_Animator.GetCurrentAnimatorStateInfo (3).IsName ("New State")) {
						if (!NoMoreAttack) {
							AttackTimer += Time.deltaTime * 5;
							if (Player1Animator.GetCurrentAnimatorStateInfo (5).IsName ("New State")) {
								// The distance bands (below 1.25, 1.25 to 1.65, 1.65 to 2) do not
								// overlap, so at most one dispatcher runs per tick, and exactly
								// 1.25 or 1.65 falls in none. With energy 20 or less, this close
								// branch sets gotoncebelow20 and leaves the timer unreset.
								if (AttackTimer > 1.95f - MoreAgressivF && AIMovement.Distance < 1.25f) {

									// Values 1499 to 1999 give 1, and 2000 and up give 2 to 20, so
									// 1 and 20 are each about half as likely as the other values.
									RandomAttack = UnityEngine.Random.Range (1499, 20499);
									RandomAttack = RandomAttack / 1000;
									if (AI_HealthScript.energy > 20) {
										CombatAI3 ();
										AttackTimer = 0;
									} else {
										gotoncebelow20 = true;
									}
								}						

								if (AttackTimer > 2.05f - MoreAgressivF) {
									if (AIMovement.Distance > 1.25f && AIMovement.Distance < 1.65f) {
										RandomAttack = UnityEngine.Random.Range (1499, 9499);
										RandomAttack = RandomAttack / 1000;
										if (AI_HealthScript.energy > 20) {
											CombatAI ();
										} else {
											gotoncebelow20 = true;
										}
										AttackTimer = 0;
									}
									if (AIMovement.Distance > 1.65f && AIMovement.Distance < 2f) {
										if (AttackTimer > 1.75f) {
											// Far range rolls only 1 or 2, so CombatAI3 plays a
											// jab with DoubleAttackAI or a hook with
											// DoubleAttackAI2. Beyond 1.95 their follow-ups are
											// skipped by the coroutines' distance guard.
											RandomAttack = UnityEngine.Random.Range (1499, 2499);
											RandomAttack = RandomAttack / 1000;
											if (AI_HealthScript.energy > 20) {
												CombatAI3 ();
											} else {
												gotoncebelow20 = true;
											}
											AttackTimer = 0;
										}

									}
								}
							}

						}
					}
				}
		
			}else {
				// On the ground the roll is 1 or 2 each tick, and ON_GroundAI acts once the timer
				// passes 0.45, roughly twice a second at a steady frame rate.
				if (!DeactivateGroundForNow) {
					AttackTimer += Time.deltaTime * 5;
					RandomAttack = UnityEngine.Random.Range (1499, 2499);
					RandomAttack = RandomAttack / 1000;
					if (AttackTimer > 0.45f) {
						ON_GroundAI ();
						AttackTimer = 0;
					}			
				}

			}

			// Releases the block once BlockTimer passes 1.25 minus RandomBlockChanceTimer. A
			// single-player value of 0.4 releases at 0.85, while the negative multiplayer values
			// push release to between 1.25 and 2.24.
			if (BlockingBool) {
				BlockTimer += Time.deltaTime * 5;
				if (MultiplayerBool) {
					RandomBlockChanceTimer = UnityEngine.Random.Range (0, 100) / 100f * -1;
				}
				if (!MultiplayerBool) {
					if (BlockTimer > 1.25f - RandomBlockChanceTimer) {
						AI_Animator.SetBool ("BlockUp", false);
						BlockTimer = 0;
						BlockingBool = false;
					}
				}else {
					if (BlockTimer > 1.25f - RandomBlockChanceTimer) {
						AI_Animator.SetBool ("BlockUp", false);
						BlockTimer = 0;
						BlockingBool = false;
					}
				}

			}



			// Only multiplayer reacts here: the AI keeps its guard up and retreats each tick until
			// its energy rises above 60.
			if (gotoncebelow20) {
				if (MultiplayerBool) {
					AI_Animator.SetBool ("BlockUp", true);
					BlockTimer = 0;
					BlockingBool = true;
					AIMovement.DefensiveMovement ();
					if (AI_HealthScript.energy > 60) {
						gotoncebelow20 = false;
						AI_Animator.SetBool ("BlockUp", false);
						BlockTimer = 0;
						BlockingBool = false;
					}
				}


			}

			// Retreats when CriticalCounter comes within seven of MaxStepsCounter; with a maximum
			// of 20, that is from 14 on.
			if (GetComponent<HealthScript>().CriticalCounter + 7 > AI_HealthScript.MaxStepsCounter) {
				AIMovement.DefensiveMovement2 ();
			}



			// && binds before ||, so a knocked player triggers this in single player too, while
			// low player energy triggers it only in multiplayer. AttackTimer 4 is past every
			// stand-up threshold for any non-negative MoreAgressivF.
			if (MultiplayerBool && Player1Animator.GetComponent<HealthScript> ().energy < 50 || Player1Animator.GetComponent<InputScript> ().NoPunchesKnockedOn) {
				BlockingBool = false;
				AI_Animator.SetBool ("BlockUp", false);
				AttackTimer = 4;
			}

			if (MultiplayerBool) {
				if (GetComponent<HealthScript> ().energy > 100) {
					if (Player1Animator.GetComponent<HealthScript> ().energy < 50) {
						BlockingBool = false;
						AI_Animator.SetBool ("BlockUp", false);
						AttackTimer = 4;
					}
				}
			}
				
	
		}
	}

	/// <summary>
	/// Advances the index before reading and wraps past the end, so with TakeDownList [1, 2] the
	/// first call plays index 1 (throw-down) and the next plays index 0 (slam). An empty list still
	/// reaches index 0 and throws. SpecialAttackPunches is reset so ground finishers count from
	/// zero.
	/// </summary>
	public void GroundTakeDowns () {
		if (!NoEventBool) {
			GroundTakeDown_Counter++;
			if (GroundTakeDown_Counter > TakeDownList.Count - 1) {
				GroundTakeDown_Counter = 0;

			}
			if (TakeDownList [GroundTakeDown_Counter] == 1) {
				SpecialAttackPunches = 0;
				GroundFunction ();
			}
			if (TakeDownList [GroundTakeDown_Counter] == 2) {
				SpecialAttackPunches = 0;
				GroundFunction_ThrowDown ();
			}
		}
	}

	/// <summary>
	/// Starts a throw-down when the fighters are 0.35 to 1.5 apart with both in the ring, and
	/// otherwise does nothing. It blocks further events on both sides, hides touch input and sets
	/// GroundBool2 so Update switches to ON_GroundAI. It makes both bodies trigger colliders with
	/// kinematic rigidbodies so they can be placed directly. Speed and the triggers are set after
	/// Rebind, and the corner mini-game is started last.
	/// </summary>
	public void GroundFunction_ThrowDown () {
		if (AI_LoockAtScript.Distance > 0.35f && AI_LoockAtScript.Distance < 1.5F && MidPositionScript.PlayersInTheRing == 2) {
			Submission_ON_TopCounter = 0;
			GroundTimerF = -30;
			SpecialAttackPunches = 0;
			notmorenow = 0;
			Player1Animator.GetComponent<InputScript> ().NoEventBool = true;
			AI_Animator.GetComponent<AICombat> ().NoEventBool = true;
			
			CamScript.Player1TopBool = false;
			Submission_ON_TopCounter = 0;
			DeactivateGroundForNow = false;
			touchscript.enabled = false;
			JoyStickGO.SetActive (false);
			GroundBool2 = true;

			AI_Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			AI_Animator.GetComponent<Rigidbody> ().isKinematic = true;
			Player1Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			Player1Animator.GetComponent<Rigidbody> ().isKinematic = true;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			playerLookAtScript.FacingSmmoth = false;
			AI_LoockAtScript.FacingSmmoth = false;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.TimerFloat = 0;
			ControllerPlayer1.ColliderOff ();
			TackleScript.AllButtonsGO.SetActive (false);
			AI_Animator.SetBool ("RejectTacle", false);
			Player1Animator.SetBool ("RejectTacle", false);
			AI_Animator.Rebind ();
			Player1Animator.Rebind ();
			Player1Animator.SetFloat ("Speed", Player1SpeedF);
			AI_Animator.SetFloat ("Speed", Player2SpeedF);
			AI_Animator.SetTrigger ("ThrowDownAttacker");
			Player1Animator.SetTrigger ("ThrowDownDefender");
			// Places the AI 1.25 units from the player along their current line, and the player's
			// line then puts it back on its own position. For example, a player at (0,0,0) and an
			// AI at (3,0,0) give Dir (3,0,0): the AI moves to (1.25,0,0) and the player stays at
			// (0,0,0).
			Dir = AI_Animator.transform.position - Player1Animator.transform.position;
			AI_Animator.transform.position = Player1Animator.gameObject.transform.position + Dir.normalized * 1.25f;
			Player1Animator.gameObject.transform.position = AI_Animator.transform.position - Dir.normalized * 1.25f;
			CamScript.MiddelPointsOnce = false;
			AI_LoockAtScript.TimerFloat = 0;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			StartTackleDistance = AI_LoockAtScript.Distance;
			MiniGameBorderScript.AI_TackleDown ();

		}
	}

	/// <summary>
	/// Same sequence as GroundFunction_ThrowDown, using the SlamAttacker and SlamDefender triggers
	/// and 1.35 units of spacing.
	/// </summary>
	public void GroundFunction () {
		if (AI_LoockAtScript.Distance > 0.35f && AI_LoockAtScript.Distance < 1.5F && MidPositionScript.PlayersInTheRing == 2) {
			SpecialAttackPunches = 0;
			notmorenow = 0;
			GroundTimerF = -30;
			Player1Animator.GetComponent<InputScript> ().NoEventBool = true;
			AI_Animator.GetComponent<AICombat> ().NoEventBool = true;
			Submission_ON_TopCounter = 0;
			
			CamScript.Player1TopBool = false;
			DeactivateGroundForNow = false;
			touchscript.enabled = false;
			JoyStickGO.SetActive (false);
			GroundBool2 = true;
			AI_Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			AI_Animator.GetComponent<Rigidbody> ().isKinematic = true;
			Player1Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			Player1Animator.GetComponent<Rigidbody> ().isKinematic = true;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			playerLookAtScript.FacingSmmoth = false;
			AI_LoockAtScript.FacingSmmoth = false;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.TimerFloat = 0;
			ControllerPlayer1.ColliderOff ();
			TackleScript.AllButtonsGO.SetActive (false);
			AI_Animator.SetBool ("RejectTacle", false);
			Player1Animator.SetBool ("RejectTacle", false);
			AI_Animator.Rebind ();
			Player1Animator.Rebind ();
			Player1Animator.SetFloat ("Speed", Player1SpeedF);
			AI_Animator.SetFloat ("Speed", Player2SpeedF);
			AI_Animator.SetTrigger ("SlamAttacker");
			Player1Animator.SetTrigger ("SlamDefender");
			Dir = AI_Animator.transform.position - Player1Animator.transform.position;
			AI_Animator.transform.position = Player1Animator.gameObject.transform.position + Dir.normalized * 1.35f;
			Player1Animator.gameObject.transform.position = AI_Animator.transform.position - Dir.normalized * 1.35f;
			CamScript.MiddelPointsOnce = false;
			AI_LoockAtScript.TimerFloat = 0;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			StartTackleDistance = AI_Animator.GetComponent<LookAtScript>().Distance;
			MiniGameBorderScript.AI_TackleDown ();
		}
	}

	/// <summary>
	/// Starts a standing clinch under the same distance and ring tests, and only while NoEventBool
	/// is false. Instead of setting GroundBool2, it disables AIMovement and sets NoAttacksAIBool2,
	/// which stops the strike methods. The pair get SubmissionInt 200 and 201 and stand 0.8 units
	/// apart, and the AI takes ClinchStayPos's rotation before StartStay_Clinch_Attacker(false)
	/// runs.
	/// </summary>
	public void ClinchFunction () {
		if (AI_LoockAtScript.Distance > 0.35f && AI_LoockAtScript.Distance < 1.5F && MidPositionScript.PlayersInTheRing == 2 && !NoEventBool) {
			GroundTimerF = -30;
			notmorenow = 0;
			Player1Animator.GetComponent<InputScript> ().NoEventBool = true;
			AI_Animator.GetComponent<AICombat> ().NoEventBool = true;
			touchscript.enabled = false;
			JoyStickGO.SetActive (false);
			TackleScript.AllButtonsGO.SetActive (false);
			AIMovement.enabled = false;
			AI_Animator.GetComponent<AICombat> ().NoAttacksAIBool2 = true;
			ControllerPlayer1.ColliderOff ();
			AI_Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			AI_Animator.GetComponent<Rigidbody> ().isKinematic = true;
			Player1Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			Player1Animator.GetComponent<Rigidbody> ().isKinematic = true;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			playerLookAtScript.FacingSmmoth = false;
			AI_LoockAtScript.FacingSmmoth = false;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.TimerFloat = 0;
			AI_Animator.Rebind ();
			Player1Animator.Rebind ();
			AI_Animator.SetInteger ("SubmissionInt", 200);
			Player1Animator.SetInteger ("SubmissionInt", 201);
			// Dir is taken before the moves. As in the takedowns, the placement leaves the player
			// where it stood and moves only the AI.
			Dir = AI_Animator.transform.position - Player1Animator.transform.position;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			AI_Animator.transform.position = Player1Animator.gameObject.transform.position + Dir.normalized * 0.8f;
			Player1Animator.gameObject.transform.position = AI_Animator.transform.position - Dir.normalized * 0.8f;
			CamScript.MiddelPointsOnce = false;
			AI_Animator.transform.eulerAngles = ClinchStayPos.transform.eulerAngles;
			ClinchPosFixBool = true;
			MiniGameBorderScript.StartStay_Clinch_Attacker (false);
		}
	}

	/// <summary>
	/// Knee-clinch variant with SubmissionInt 202 and 203 and 0.95 units of spacing. Unlike
	/// ClinchFunction, it does not test NoEventBool itself, so its callers must check that flag
	/// first.
	/// </summary>
	public void Clinch_Knee_Kick () {
		if (AI_LoockAtScript.Distance > 0.35f && AI_LoockAtScript.Distance < 1.5F && MidPositionScript.PlayersInTheRing == 2) {
			GroundTimerF = -30;
			notmorenow = 0;
			Player1Animator.GetComponent<InputScript> ().NoEventBool = true;
			AI_Animator.GetComponent<AICombat> ().NoEventBool = true;
			touchscript.enabled = false;
			JoyStickGO.SetActive (false);
			TackleScript.AllButtonsGO.SetActive (false);
			AIMovement.enabled = false;
			AI_Animator.GetComponent<AICombat> ().NoAttacksAIBool2 = true;
			ControllerPlayer1.ColliderOff ();
			AI_Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			AI_Animator.GetComponent<Rigidbody> ().isKinematic = true;
			Player1Animator.GetComponent<CapsuleCollider> ().isTrigger = true;
			Player1Animator.GetComponent<Rigidbody> ().isKinematic = true;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			playerLookAtScript.FacingSmmoth = false;
			AI_LoockAtScript.FacingSmmoth = false;
			playerLookAtScript.TimerFloat = 0;
			AI_LoockAtScript.TimerFloat = 0;
			AI_Animator.Rebind ();
			Player1Animator.Rebind ();
			AI_Animator.SetInteger ("SubmissionInt", 202);
			Player1Animator.SetInteger ("SubmissionInt", 203);
			Dir = AI_Animator.transform.position - Player1Animator.transform.position;
			AI_LoockAtScript.InstantRotation ();
			playerLookAtScript.InstantRotation ();
			AI_Animator.transform.position = Player1Animator.gameObject.transform.position + Dir.normalized * 0.95f;
			Player1Animator.gameObject.transform.position = AI_Animator.transform.position - Dir.normalized * 0.95f;
			CamScript.MiddelPointsOnce = false;
			AI_Animator.transform.eulerAngles = ClinchStayPos.transform.eulerAngles;
			ClinchPosFixBool = true;
			MiniGameBorderScript.StartStay_Clinch_Attacker (false);
		}
	}
}
