/*
 * Drives the player fighter's Animator from public input methods and keyboard polling, and moves
 * both fighters into scripted takedown and clinch sequences. Movement methods set or clear
 * Animator bools. Punch methods write the "Attack" integer and use a shared left/right toggle to
 * alternate variants. Takedown and clinch methods shut off player input and the opponent's AI,
 * disable hit colliders, make both bodies kinematic triggers, rebind both animators, snap the pair
 * to a fixed spacing and then hand control to MiniGameBorderScript. Each frame, Update handles
 * debug keys, enables or grays the three ground buttons, and eases the player onto ClinchStayPos
 * after a clinch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Controller : MonoBehaviour {

	public Animator PlayerAnimator;
	public bool WalkBool;
	public TouchScript touchscript;
	public GameObject JoyStickGO;
	public HealthScript MyHealthScript;
	public LookAtScript LookAtPlayer2Script;
	public int LeftRight;
	/// <summary>
	/// Decides which of two "Attack" values the next punch uses. Every punch method reads and flips
	/// this one flag, so alternation carries across different punch types: a jab followed by a hook
	/// gives the hook the other side.
	/// </summary>
	public bool LastPunchLeftBool;
	/// <summary>
	/// While true, every punch method returns without touching "Attack".
	/// </summary>
	public bool NoPunchesKnockedOn;
    public InputScript OtherPlayerInputScript;
	public Animator OtherPlayerAnimC;
	public CornerMiniGame  MiniGameBorderScript;

	public MidPosition MidPositionScript;
    public CameraScript CamScript;

	/// <summary>
	/// ColliderOff calls GetComponent&lt;HitScript&gt;() on each element, so each object here and
	/// in Player2Collider needs a HitScript.
	/// </summary>
	public GameObject[] Player1Collider;
	public GameObject[] Player2Collider;
	bool GroundTakeDown_Once;
	/// <summary>
	/// Index into TakeDownList. GroundTakeDowns advances it once per call and wraps it back to 0
	/// once it passes the last index.
	/// </summary>
	int GroundTakeDown_Counter;
	/// <summary>
	/// Entries 1, 2 and 3 select the slam, throw-down and trip takedowns. Any other value runs
	/// nothing, but it still uses up its turn in the cycle. With an empty list the counter resets
	/// to 0 and indexing [0] throws.
	/// </summary>
	public List<int> TakeDownList = new List<int>();

	/// <summary>
	/// Separate from CamScript: takedowns set Player1TopBool through this reference and
	/// MiddelPointsOnce through CamScript, so both fields must be assigned.
	/// </summary>
	public CameraScript camScript;
	/// <summary>
	/// Set by the clinch methods. While true, Update moves the player toward ClinchStayPos for
	/// about 1.5 seconds.
	/// </summary>
	bool ClinchPosFixBool;
	/// <summary>
	/// Supplies both the rotation the player snaps to when a clinch starts and the position Update
	/// eases the player toward.
	/// </summary>
	public Transform ClinchStayPos;


	/// <summary>
	/// All three ground buttons are optional. Update skips any that is unassigned and otherwise
	/// enables or grays it every frame.
	/// </summary>
	public GameObject GroundBtnGO1;
	public GameObject GroundBtnGO2;
	public GameObject GroundBtnGO3;

	public int SlowMotionCounter;

	public GameObject GroundArmbarPos;
	public GameObject HipsGO;

	public Transform TackleFinalPos;
	/// <summary>
	/// SmoothV is the velocity that Vector3.SmoothDamp carries from frame to frame. SmoothF counts
	/// the seconds the clinch easing has run.
	/// </summary>
	Vector3 SmoothV;
	float SmoothF;
    /// <summary>
    /// Restores normal speed after key "6" in Update has set the time scale to 0.4.
    /// </summary>
    public void ContinueTime() {
		Time.timeScale = 1;
	}
	/// <summary>
	/// Release side of the four directions: 0 forward, 1 backward, 2 up (LeftBool), 3 down
	/// (RightBool). Any other value does nothing.
	/// </summary>
	public void SendInput(int InputInt){
		if (InputInt == 0) {
			ForwardEnd ();
		}
		if (InputInt == 1) {
			BackwardEnd ();
		}
		if (InputInt == 2) {
			UpEnd ();
		}
		if (InputInt == 3) {
			DownEnd ();
		}
	}
	/// <summary>
	/// Press side of the same mapping as SendInput. The pair must be called in matching
	/// press/release order, or the Animator bool stays set.
	/// </summary>
	public void SendInput2(int InputInt){
		if (InputInt == 0) {
			Forward ();
		}
		if (InputInt == 1) {
			Backward ();
		}
		if (InputInt == 2) {
			Up ();
		}
		if (InputInt == 3) {
			Down ();
		}
	}
	public void Forward(){
		PlayerAnimator.SetBool ("ForwardBool",true);
	}
	public void Backward(){
		
		PlayerAnimator.SetBool ("BackwardBool",true);
	}
	/// <summary>
	/// "Up" drives the Animator's LeftBool, and Down drives RightBool.
	/// </summary>
	public void Up(){
		PlayerAnimator.SetBool ("LeftBool",true);
	}
	public void Down(){
		PlayerAnimator.SetBool ("RightBool",true);
	}
	public void ForwardEnd(){
		PlayerAnimator.SetBool ("ForwardBool",false);
	}
	public void BackwardEnd(){

		PlayerAnimator.SetBool ("BackwardBool",false);
	}
	public void UpEnd(){
		PlayerAnimator.SetBool ("LeftBool",false);
	}
	public void DownEnd(){
		PlayerAnimator.SetBool ("RightBool",false);
	}

	/// <summary>
	/// Chooses between Attack 1 and 4. If layer 2 is already playing "LeftJab", the flag is forced
	/// true so the other side comes next. From a false flag, repeated taps give 1, 4, 1, 4 because
	/// each branch flips the flag. "Attack" is not cleared here; ColliderOff resets it to 0.
	/// </summary>
	public void TapJabHead(){
		if (!NoPunchesKnockedOn) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("LeftJab")) {
				LastPunchLeftBool = true;
			}
			if (!LastPunchLeftBool) {
				PlayerAnimator.SetInteger ("Attack", 1);
				LastPunchLeftBool = true;
			} else {
				PlayerAnimator.SetInteger ("Attack", 4);
				LastPunchLeftBool = false;
			}
		}
	}
	/// <summary>
	/// Same alternation for body jabs with values 7 and 10. A "LeftJabBody" state currently playing
	/// on layer 2 forces the 10 variant.
	/// </summary>
	public void TapJabBody(){
		
		if (!NoPunchesKnockedOn) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("LeftJabBody")) {
				LastPunchLeftBool = true;
			}
			if (!LastPunchLeftBool) {
				PlayerAnimator.SetInteger ("Attack", 7);
				LastPunchLeftBool = true;
			} else {
				PlayerAnimator.SetInteger ("Attack", 10);
				LastPunchLeftBool = false;
			}
		}
	}
		
	/// <summary>
	/// Hook pair 2 and 5. "LeftHook" playing on layer 2 forces the 5 variant.
	/// </summary>
	public void SwipeR(){
		if (!NoPunchesKnockedOn) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("LeftHook")) {
				LastPunchLeftBool = true;
			}
			if (!LastPunchLeftBool) {
				PlayerAnimator.SetInteger ("Attack", 2);
				LastPunchLeftBool = true;
			} else {
				PlayerAnimator.SetInteger ("Attack", 5);
				LastPunchLeftBool = false;
			}
		}
	}
	/// <summary>
	/// Pair 8 and 11. Note the state checked on layer 2 is "RightUppercutBody".
	/// </summary>
	public void SwipeRLow(){
		if (!NoPunchesKnockedOn) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("RightUppercutBody")) {
				LastPunchLeftBool = true;
			}
			if (!LastPunchLeftBool) {
				PlayerAnimator.SetInteger ("Attack", 8);
				LastPunchLeftBool = true;
			} else {
				PlayerAnimator.SetInteger ("Attack", 11);
				LastPunchLeftBool = false;
			}
		}
	}
	/// <summary>
	/// Random.Range(0, 3000) returns an int from 0 to 2999. Values 1 to 999 use the 9/12 pair, 1001
	/// to 1999 call SwipeRLow and 2001 to 2999 call TapJabBody. The values 0, 1000 and 2000 match
	/// no branch, so on those rolls Attack is left unchanged. The delegated calls repeat the
	/// NoPunchesKnockedOn check and flip LastPunchLeftBool as usual.
	/// </summary>
	public void SwipeDown2(){
		if (!NoPunchesKnockedOn) {
			int a = Random.Range (0, 3000);
			if (a > 0 && a < 1000) {
				if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("LeftHookBody")) {
					LastPunchLeftBool = true;
				}
				if (!LastPunchLeftBool) {
					PlayerAnimator.SetInteger ("Attack", 9);
					LastPunchLeftBool = true;
				} else {
					PlayerAnimator.SetInteger ("Attack", 12);
					LastPunchLeftBool = false;
				}
			}
			if (a > 1000 && a < 2000) {
				SwipeRLow ();
			}
			if (a > 2000) {

				TapJabBody();
			}

		}
	}
	/// <summary>
	/// Uppercut pair 3 and 6. "LeftUppercut" playing on layer 2 forces the 6 variant.
	/// </summary>
	public void SwipeUP(){
		if (!NoPunchesKnockedOn) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (2).IsName ("LeftUppercut")) {
				LastPunchLeftBool = true;
			}
			if (!LastPunchLeftBool) {
				PlayerAnimator.SetInteger ("Attack", 3);
				LastPunchLeftBool = true;
			} else {
				PlayerAnimator.SetInteger ("Attack", 6);
				LastPunchLeftBool = false;
			}
		}
	}
	/// <summary>
	/// Runs at the start of every takedown and clinch. It deactivates every hit-collider object of
	/// both fighters, clears their HitCheckBool, and zeroes "Attack" on both animators so no strike
	/// is still pending when the scripted animation starts.
	/// </summary>
	public void ColliderOff(){
		for (int i = 0; i < Player1Collider.Length; i++) {
			Player1Collider [i].SetActive (false);
			Player1Collider [i].GetComponent<HitScript> ().HitCheckBool = false;
		}
		for (int i = 0; i < Player2Collider.Length; i++) {
			Player2Collider [i].SetActive (false);
			Player2Collider [i].GetComponent<HitScript> ().HitCheckBool = false;
		}
		PlayerAnimator.SetInteger ("Attack", 0);
		OtherPlayerAnimC.SetInteger ("Attack", 0);
	}
	/// <summary>
	/// Reactivates the same collider objects but does not reset HitCheckBool. It also undoes the AI
	/// lockout the takedown and clinch methods apply, by re-enabling AIMovement and clearing
	/// NoAttacksAIBool2.
	/// </summary>
	public void ColliderON(){
		for (int i = 0; i < Player1Collider.Length; i++) {
			Player1Collider [i].SetActive (true);

		}
		for (int i = 0; i < Player2Collider.Length; i++) {
			Player2Collider [i].SetActive (true);
		}
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = true;
        OtherPlayerAnimC.GetComponent<AICombat>().NoAttacksAIBool2 = false;
	}

	/// <summary>
	/// Runs the next takedown in TakeDownList, in a cycle. Example with list {1, 3}: the first call
	/// runs the slam with counter 0 and leaves the counter at 1. The second runs the trip and
	/// leaves it at 2. On the third call, 2 &gt; 1 resets it to 0, so the slam runs again.
	/// </summary>
	public void GroundTakeDowns(){
		if (GroundTakeDown_Counter > TakeDownList.Count - 1) {
			GroundTakeDown_Counter = 0;
		}
		if (TakeDownList [GroundTakeDown_Counter] == 1) {
			GroundFunction ();
		}
		if (TakeDownList [GroundTakeDown_Counter] == 2) {
			GroundFunction_ThrowDown ();
		}
		if (TakeDownList [GroundTakeDown_Counter] == 3) {
			GroundFunction_TripTakedown();
		}
		GroundTakeDown_Counter++;
	}
	/// <summary>
	/// Slam takedown. The other two takedowns follow the same steps in the same order and differ
	/// only in the trigger names. Input, joystick, buttons and AI are switched off first, so
	/// nothing can interrupt the sequence. Both bodies become kinematic triggers so they can
	/// overlap without pushing each other.
	/// </summary>
	public void GroundFunction(){
		PlayerAnimator.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.SetBool ("RejectTacle", false);
		PlayerAnimator.GetComponent<InputScript> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoEventBool = true;
		camScript.Player1TopBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().DeactivateGroundForNow = false;
		touchscript.enabled = false;
		JoyStickGO.SetActive (false);
		PlayerAnimator.GetComponent<Tackle> ().AllButtonsGO.SetActive (false);
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = false;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoAttacksAIBool2 = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().AttackTimer = 0;
		ColliderOff ();
		PlayerAnimator.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerAnimator.GetComponent<Rigidbody> ().isKinematic = true;

		OtherPlayerAnimC.GetComponent<CapsuleCollider> ().isTrigger = true;
		OtherPlayerAnimC.GetComponent<Rigidbody> ().isKinematic = true;


		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().FacingSmmoth = false;
		PlayerAnimator.GetComponent<LookAtScript> ().FacingSmmoth = false;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat = 0;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;

		// Rebind reinitialises both animators. The triggers are set only after it, so they are not
		// cleared by the rebind.
		PlayerAnimator.Rebind ();

		OtherPlayerAnimC.Rebind ();
		PlayerAnimator.SetTrigger ("SlamAttacker");
		OtherPlayerAnimC.SetTrigger ("SlamDefender");



		// "distance" points from the opponent to the player. The player is placed 1.35 units from
		// the opponent along it, and the opponent is then set to the player's position minus the
		// same offset, which is its own starting point. Example: player (3,0,0), opponent (0,0,0)
		// gives player (1.35,0,0) and opponent still (0,0,0). If both stand on the same spot,
		// normalized is zero and the player lands on the opponent.
		Vector3 distance = PlayerAnimator.transform.position - OtherPlayerAnimC.transform.position;
		PlayerAnimator.transform.position = OtherPlayerAnimC.gameObject.transform.position + distance.normalized * 1.35f;
		OtherPlayerAnimC.gameObject.transform.position = PlayerAnimator.transform.position - distance.normalized * 1.35f;
		CamScript.MiddelPointsOnce = false;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat= 0;
		// Rotation is snapped again here because the player has just been moved.
		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();


		// The mini game takes over from this point; nothing in this class restores input or
		// colliders.
		MiniGameBorderScript.StartMiniGameTackleDown ();
	}
	/// <summary>
	/// Throw-down variant of GroundFunction: same lockout, rebind and 1.35-unit spacing, with
	/// ThrowDownAttacker/ThrowDownDefender triggers.
	/// </summary>
	public void GroundFunction_ThrowDown(){
		camScript.Player1TopBool = true;
		PlayerAnimator.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.SetBool ("RejectTacle", false);
		PlayerAnimator.GetComponent<InputScript> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().DeactivateGroundForNow = false;
		touchscript.enabled = false;
		JoyStickGO.SetActive (false);
		PlayerAnimator.GetComponent<Tackle> ().AllButtonsGO.SetActive (false);
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = false;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoAttacksAIBool2 = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().AttackTimer = 0;
		ColliderOff ();
		PlayerAnimator.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerAnimator.GetComponent<Rigidbody> ().isKinematic = true;

		OtherPlayerAnimC.GetComponent<CapsuleCollider> ().isTrigger = true;
		OtherPlayerAnimC.GetComponent<Rigidbody> ().isKinematic = true;


		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().FacingSmmoth = false;
		PlayerAnimator.GetComponent<LookAtScript> ().FacingSmmoth = false;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat = 0;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;


		PlayerAnimator.Rebind ();

		OtherPlayerAnimC.Rebind ();
		PlayerAnimator.SetTrigger ("ThrowDownAttacker");
		OtherPlayerAnimC.SetTrigger ("ThrowDownDefender");


		Vector3 distance = PlayerAnimator.transform.position - OtherPlayerAnimC.transform.position;
		PlayerAnimator.transform.position = OtherPlayerAnimC.gameObject.transform.position + distance.normalized * 1.35f;
		OtherPlayerAnimC.gameObject.transform.position = PlayerAnimator.transform.position - distance.normalized * 1.35f;
		CamScript.MiddelPointsOnce = false;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat= 0;
		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();


		MiniGameBorderScript.StartMiniGameTackleDown ();
	}
	/// <summary>
	/// Trip variant with the TripTakeDown triggers. Update also calls it directly on key "r",
	/// bypassing the TakeDownList cycle.
	/// </summary>
	public void GroundFunction_TripTakedown(){
		
		PlayerAnimator.GetComponent<InputScript> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoEventBool = true;
		camScript.Player1TopBool = true;
		PlayerAnimator.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.GetComponent<AICombat> ().DeactivateGroundForNow = false;
		touchscript.enabled = false;
		JoyStickGO.SetActive (false);
		PlayerAnimator.GetComponent<Tackle> ().AllButtonsGO.SetActive (false);
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = false;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoAttacksAIBool2 = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().AttackTimer = 0;
		ColliderOff ();
		PlayerAnimator.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerAnimator.GetComponent<Rigidbody> ().isKinematic = true;

		OtherPlayerAnimC.GetComponent<CapsuleCollider> ().isTrigger = true;
		OtherPlayerAnimC.GetComponent<Rigidbody> ().isKinematic = true;


		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().FacingSmmoth = false;
		PlayerAnimator.GetComponent<LookAtScript> ().FacingSmmoth = false;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat = 0;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;


		PlayerAnimator.Rebind ();

		OtherPlayerAnimC.Rebind ();
		PlayerAnimator.SetTrigger ("TripTakeDownAttacker");
		OtherPlayerAnimC.SetTrigger ("TripTakeDownDefender");




		Vector3 distance = PlayerAnimator.transform.position - OtherPlayerAnimC.transform.position;
		PlayerAnimator.transform.position = OtherPlayerAnimC.gameObject.transform.position + distance.normalized * 1.35f;
		OtherPlayerAnimC.gameObject.transform.position = PlayerAnimator.transform.position - distance.normalized * 1.35f;
		CamScript.MiddelPointsOnce = false;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat= 0;
		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();


		MiniGameBorderScript.StartMiniGameTackleDown ();
	}



	/// <summary>
	/// Clinch entry. It shares the lockout steps of the takedowns but does not touch
	/// DeactivateGroundForNow, AttackTimer or Player1TopBool. It signals the animators with
	/// SubmissionInt 200/201 instead of triggers and uses a tighter 0.8-unit spacing.
	/// </summary>
	public void ClinchFunction(){
		PlayerAnimator.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.SetBool ("RejectTacle", false);
		PlayerAnimator.GetComponent<InputScript> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoEventBool = true;
		touchscript.enabled = false;
		JoyStickGO.SetActive (false);
		PlayerAnimator.GetComponent<Tackle> ().AllButtonsGO.SetActive (false);
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = false;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoAttacksAIBool2 = true;

		ColliderOff ();
		PlayerAnimator.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerAnimator.GetComponent<Rigidbody> ().isKinematic = true;

		OtherPlayerAnimC.GetComponent<CapsuleCollider> ().isTrigger = true;
		OtherPlayerAnimC.GetComponent<Rigidbody> ().isKinematic = true;


		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().FacingSmmoth = false;
		PlayerAnimator.GetComponent<LookAtScript> ().FacingSmmoth = false;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat = 0;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;


		PlayerAnimator.Rebind ();

		OtherPlayerAnimC.Rebind ();
		PlayerAnimator.SetInteger ("SubmissionInt", 200);
		OtherPlayerAnimC.SetInteger ("SubmissionInt", 201);



		// Same spacing scheme as the takedowns, so only the player moves: it ends 0.8 units from
		// the opponent's unchanged position.
		Vector3 distance = PlayerAnimator.transform.position - OtherPlayerAnimC.transform.position;
		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		PlayerAnimator.transform.position = OtherPlayerAnimC.gameObject.transform.position + distance.normalized * 0.8f;
		OtherPlayerAnimC.gameObject.transform.position = PlayerAnimator.transform.position - distance.normalized * 0.8f;

		CamScript.MiddelPointsOnce = false;
		// Overwrites the rotation InstantRotation just gave the player with ClinchStayPos's
		// rotation. ClinchPosFixBool then lets Update slide the player onto ClinchStayPos's
		// position over the following frames.
		PlayerAnimator.transform.eulerAngles = ClinchStayPos.transform.eulerAngles;
		ClinchPosFixBool = true;


		MiniGameBorderScript.StartStay_Clinch_Attacker (true);
	}
	/// <summary>
	/// Knee-kick clinch: identical to ClinchFunction except it uses SubmissionInt 202/203 and first
	/// clears Player1_LAY_On_Ground_Bool on the opponent's Tackle.
	/// </summary>
	public void Clinch_Knee_Kick(){
		PlayerAnimator.GetComponent<InputScript> ().NoEventBool = true;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoEventBool = true;

		PlayerAnimator.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.SetBool ("RejectTacle", false);
		OtherPlayerAnimC.GetComponent<Tackle> ().Player1_LAY_On_Ground_Bool = false;
		touchscript.enabled = false;
		JoyStickGO.SetActive (false);
		PlayerAnimator.GetComponent<Tackle> ().AllButtonsGO.SetActive (false);
		OtherPlayerAnimC.GetComponent<AIMovement> ().enabled = false;
		OtherPlayerAnimC.GetComponent<AICombat> ().NoAttacksAIBool2 = true;

		ColliderOff ();
		PlayerAnimator.GetComponent<CapsuleCollider> ().isTrigger = true;
		PlayerAnimator.GetComponent<Rigidbody> ().isKinematic = true;

		OtherPlayerAnimC.GetComponent<CapsuleCollider> ().isTrigger = true;
		OtherPlayerAnimC.GetComponent<Rigidbody> ().isKinematic = true;


		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().FacingSmmoth = false;
		PlayerAnimator.GetComponent<LookAtScript> ().FacingSmmoth = false;
		OtherPlayerAnimC.GetComponent<LookAtScript> ().TimerFloat = 0;
		PlayerAnimator.GetComponent<LookAtScript> ().TimerFloat = 0;


		PlayerAnimator.Rebind ();

		OtherPlayerAnimC.Rebind ();
		PlayerAnimator.SetInteger ("SubmissionInt", 202);
		OtherPlayerAnimC.SetInteger ("SubmissionInt", 203);



		Vector3 distance = PlayerAnimator.transform.position - OtherPlayerAnimC.transform.position;
		PlayerAnimator.GetComponent<LookAtScript> ().InstantRotation ();
		OtherPlayerAnimC.GetComponent<LookAtScript> ().InstantRotation ();
		PlayerAnimator.transform.position = OtherPlayerAnimC.gameObject.transform.position + distance.normalized * 0.8f;
		OtherPlayerAnimC.gameObject.transform.position = PlayerAnimator.transform.position - distance.normalized * 0.8f;

		CamScript.MiddelPointsOnce = false;
		PlayerAnimator.transform.eulerAngles = ClinchStayPos.transform.eulerAngles;
		ClinchPosFixBool = true;

		MiniGameBorderScript.StartStay_Clinch_Attacker (true);
	}
	/// <summary>
	/// Opens a 0.6-second window with DodgeChance at 100. Calling again inside the window does not
	/// extend it: the earlier coroutine still sets 0 when its own 0.6 seconds are up.
	/// </summary>
	public void DodgeActiv(){
		PlayerAnimator.GetComponent<InputScript> ().DodgeChance = 100;
		StartCoroutine (ActiveDodge ());
	}
	/// <summary>
	/// The check runs synchronously inside StartCoroutine, right after DodgeActiv set 100, so it
	/// passes on that path. The reset afterwards is unconditional.
	/// </summary>
	IEnumerator ActiveDodge(){
		if (PlayerAnimator.GetComponent<InputScript> ().DodgeChance == 100) {
			yield return new WaitForSeconds (0.6f);
			PlayerAnimator.GetComponent<InputScript> ().DodgeChance = 0;
		}
	}
	void Update(){


		if (Input.GetKeyDown ("y")) {
			PlayerAnimator.SetInteger ("Attack", 70);
		}
		if (Input.GetKeyDown ("x")) {
			PlayerAnimator.SetInteger ("Attack", 71);
		}
		if (Input.GetKeyDown ("c")) {
			PlayerAnimator.SetInteger ("Attack", 72);
		}
		if (Input.GetKeyDown ("v")) {
			PlayerAnimator.SetInteger ("Attack", 38);
		}
		if (Input.GetKeyDown ("b")) {
			PlayerAnimator.SetInteger ("Attack", 39);
		}
		if (Input.GetKeyDown ("n")) {
			PlayerAnimator.SetInteger ("Attack", 41);
		}
		// Space refills the opponent's life to 100.
		if (Input.GetKeyDown (KeyCode.Space)) {
			OtherPlayerAnimC.gameObject.GetComponent<HealthScript> ().life = 100.0f;

		}
		// Vector3.SmoothDamp with a 1.5-second smooth time moves the player gradually rather than
		// snapping. The easing stops once SmoothF passes 1.5 seconds of deltaTime, even if the
		// target has not been reached. SmoothV is left as it is when the easing stops.
		if (ClinchPosFixBool) {
			PlayerAnimator.transform.position = Vector3.SmoothDamp (PlayerAnimator.transform.position, ClinchStayPos.transform.position, ref SmoothV, 1.5f);
			SmoothF += Time.deltaTime;
			if (SmoothF > 1.5f) {
				ClinchPosFixBool = false;
				SmoothF = 0;
			}
		}
		// Key "0" starts a ground pose via GroundInt 202/201. The constraints are written twice,
		// and the second assignment wins, so both bodies end with FreezeRotation.
		if (Input.GetKeyDown ("0")) {
			PlayerAnimator.SetInteger ("GroundInt", 202);
			OtherPlayerAnimC.SetInteger ("GroundInt", 201);
			PlayerAnimator.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			OtherPlayerAnimC.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			PlayerAnimator.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
			OtherPlayerAnimC.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		}
		// Holding "q" raises the block. BlockCounter is zeroed on both press and release.
		if (Input.GetKeyDown ("q")) {
			PlayerAnimator.GetComponent<HealthScript> ().BlockCounter = 0;
			PlayerAnimator.SetBool ("BlockUp", true);

		}
		if (Input.GetKeyUp ("q")) {
			PlayerAnimator.GetComponent<HealthScript> ().BlockCounter = 0;
			PlayerAnimator.SetBool ("BlockUp", false);
		}




		// A button whose sprite is the clinch or clinch-knee image is enabled when
		// LookAtScript.Distance is strictly between 0.35 and 1.5, the opponent's layer 5 is in
		// "New State", and NotCloseToTheEndOfTheRound is false. Any other button also needs
		// PlayersInTheRing == 2. Example: distance 1.0, opponent in "New State", flag false,
		// PlayersInTheRing 1: a clinch-sprite button turns white and clickable while a takedown
		// button is grayed. Failing any check sets gray and disables the Button component.
		if (GroundBtnGO1) {
			if (PlayerAnimator.GetComponent<HealthScript> ().ClinchImage == GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().sprite || PlayerAnimator.GetComponent<HealthScript> ().Clinch_Knee_Image == GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().sprite) {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO1) {
							GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO1) {
							GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO1) {
						GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}
			} else {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f && MidPositionScript.PlayersInTheRing == 2) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO1) {
							GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO1) {
							GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO1) {
						GroundBtnGO1.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO1.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}

			}
		}
		// Same gating rules as GroundBtnGO1, applied to the second button.
		if (GroundBtnGO2) {
			if (PlayerAnimator.GetComponent<HealthScript> ().ClinchImage == GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().sprite || PlayerAnimator.GetComponent<HealthScript> ().Clinch_Knee_Image == GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().sprite) {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO2) {
							GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO2) {
							GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO2) {
						GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}
			} else {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f && MidPositionScript.PlayersInTheRing == 2) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO2) {
							GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO2) {
							GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO2) {
						GroundBtnGO2.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO2.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}

			}
		}
		// Same gating rules again, for the third button.
		if (GroundBtnGO3) {
			if (PlayerAnimator.GetComponent<HealthScript> ().ClinchImage == GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().sprite || PlayerAnimator.GetComponent<HealthScript> ().Clinch_Knee_Image == GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().sprite) {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO3) {
							GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO3) {
							GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO3) {
						GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}
			} else {
				if (PlayerAnimator.GetComponent<LookAtScript> ().Distance > 0.35f && PlayerAnimator.GetComponent<LookAtScript> ().Distance < 1.5f && MidPositionScript.PlayersInTheRing == 2) {
					if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo (5).IsName ("New State") && NotCloseToTheEndOfTheRound == false) {
						if (GroundBtnGO3) {
							GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = true;
							GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.white;
						}
					} else {
						if (GroundBtnGO3) {
							GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = false;
							GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
						}
					}
				} else {
					if (GroundBtnGO3) {
						GroundBtnGO3.GetComponent<UnityEngine.UI.Button> ().enabled = false;
						GroundBtnGO3.GetComponent<UnityEngine.UI.Image> ().color = UnityEngine.Color.gray;
					}
				}

			}
		}
		if (Input.GetKeyDown ("r")) {
			GroundFunction_TripTakedown ();
		}
		if (Input.GetKeyDown ("t")) {
			PlayerAnimator.GetComponent<Tackle> ().Submission1 ();
		}

		// Step keys: "a" backward, "w" left, "d" forward, "s" right. Each bool is set on press and
		// cleared on release.
		if (Input.GetKeyDown ("a")) {
			PlayerAnimator.SetBool ("StepBackward", true);
		}
		if (Input.GetKeyDown ("w")) {

			PlayerAnimator.SetBool ("StepLeft", true);
		}
		if (Input.GetKeyDown ("d")) {
			PlayerAnimator.SetBool ("StepForward", true);
		}
		// Checked every frame after the "d" press, so a forward step is cancelled in the same
		// frame when the fighters are closer than 0.75. Holding "d" cannot close the gap further.
		if (PlayerAnimator.GetComponent<LookAtScript> ().Distance < 0.75f) {
			PlayerAnimator.SetBool ("StepForward", false);
		}

		if (Input.GetKeyDown ("s")) {

			PlayerAnimator.SetBool ("StepRight", true);
		}
		if (Input.GetKeyUp ("a")) {
			PlayerAnimator.SetBool ("StepBackward", false);
		}
		if (Input.GetKeyUp ("w")) {

			PlayerAnimator.SetBool ("StepLeft", false);
		}
		if (Input.GetKeyUp ("d")) {
			PlayerAnimator.SetBool ("StepForward", false);
		}

		if (Input.GetKeyUp ("s")) {

			PlayerAnimator.SetBool ("StepRight", false);
		}








		// Keyboard punches need at least 30 energy, layer 4 in "NoPassiv" and layer 5 in "New
		// State". The slow-motion keys "6" and "7" sit inside the same checks, so they only
		// respond when those hold too.
		if (MyHealthScript.energy >= 30) {
			if (PlayerAnimator.GetCurrentAnimatorStateInfo (4).IsName ("NoPassiv")) {
				if (PlayerAnimator.GetCurrentAnimatorStateInfo (5).IsName ("New State")) {

					if (Input.GetKeyDown ("1")) {
						TapJabHead ();
					}
					if (Input.GetKeyDown ("2")) {
						SwipeR ();
					}
					if (Input.GetKeyDown ("3")) {
						SwipeUP ();
					}
					if (Input.GetKeyDown ("4")) {
						TapJabBody ();
					}
					if (Input.GetKeyDown ("5")) {
						SwipeRLow ();
					}
					if (Input.GetKeyDown ("6")) {
						Time.timeScale = 0.4f;
					}
					if (Input.GetKeyDown ("7")) {
						Time.timeScale = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// When true, every ground button is grayed and disabled by the gating in Update.
	/// </summary>
	public bool NotCloseToTheEndOfTheRound;
}
