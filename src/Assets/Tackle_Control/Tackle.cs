/*
 * Runs the ground phase of a two-fighter bout after a takedown: entering the ground, ground
 * strikes and their damage, submission setups that hand off to a corner mini game, and the ways
 * back to standing. Nearly every method writes Animator parameters on Player1AnimC and
 * Player2AnimC, changes their Rigidbody and CapsuleCollider settings, toggles UI objects and sets
 * CamScript's ground camera flags. ActivateGroundLogic and ContinueGround make both bodies
 * kinematic with gravity off; EndGround, ActivatePhyisics, ActivateColliders and DeactivateGround
 * turn physics back on. Timed follow-ups such as the mini game start, the ground end and the
 * look-at re-enable run in WaitForSeconds coroutines, several of which first check
 * StartScript.BetweenTheRoundBool. AiBool decides who lies underneath, which side's speeds and AI
 * components are touched, and which CornerMiniGame entry point is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// Several methods fetch an Animator, HealthScript or AICombat from this component's own
/// GameObject, and DeactivateGround reaches a Tackle through both Player1AnimC and Player2AnimC, so
/// those objects must carry these components.
/// </summary>
public class Tackle : MonoBehaviour
{
    /// <summary>
    /// Hidden by ActivateGroundLogic and shown again by EndGround, together with a joystick reset.
    /// </summary>
    public GameObject JoyStickGO;
    /// <summary>
    /// Submission2 copies this transform's position and rotation onto Player2, and
    /// ContinueGroundIdle copies its position onto Player1.
    /// </summary>
    public Transform EndGroundPosIdleGround;
    /// <summary>
    /// True when Player1 is the one underneath. ActivateGroundLogic sets it from AiBool and copies
    /// it onto Player2's Tackle. RegularAttacks and DeactivateGround branch on it to pick attacker
    /// or defender animations and clinch sides.
    /// </summary>
    public bool Player1_LAY_On_Ground_Bool;

    /// <summary>
    /// Only one of these two bars is shown on ground entry: the passive one when AiBool is true,
    /// the active one otherwise.
    /// </summary>
    public GameObject Passiv_Ground_Bar;
    public GameObject Activ_Ground_Bar;

    public GameObject GroundBarGO;
    public GameObject AllButtonsGO;

    /// <summary>
    /// Selects which fighter's AI and UI paths are used. Submission and clinch methods also swap
    /// the two Speed values between the animators when it is true.
    /// </summary>
    public bool AiBool;

    public GameObject CornerMiniGame;
    public Animator Player1AnimC;
    public Animator Player2AnimC;

    private float GroundAnimationSpeedF_Player1;
    private float GroundAnimationSpeedF_Player2;

    public AudioClip PunchSound;
    public AudioClip PassivHitSound;
    public AudioSource Player1AudioSource;
    public AudioSource Player2AudioSource;
    public AudioClip GroundSound;
    public AudioClip GrapSound;
   

    public GameObject Player1GO;
    public GameObject Player2GO;
    public float Player1_IdleFloat;
    public float Player2_IdleFloat;

    /// <summary>
    /// Set to true by HammerSlamGroundF and ElbowGround. Cleared by EndOFGroundSpecial, by
    /// ContinueGround and, on both fighters, by DeactivateGround.
    /// </summary>
    public bool RegularAttacksBool;
    

    public  int PunchCounter;
    /// <summary>
    /// One-shot flag: while it is true, the next Player1GroundAttack applies DamageValue2 and then
    /// clears it.
    /// </summary>
    private bool SpecialGroundPunches;
    /// <summary>
    /// HammerCounter and ElbowCounter only feed an odd/even test that alternates right and left
    /// variants. They are never reset here.
    /// </summary>
    private int HammerCounter;
    private int ElbowCounter;

    /// <summary>
    /// Each special ground button is hidden once its move has been used: Btn1 by ElbowGround, Btn2
    /// by HammerSlamGroundF, Btn3 by the submissions. The passive buttons are hidden by Submission2
    /// according to BtnInt.
    /// </summary>
    public GameObject SuperBunchBtn1;
    public GameObject SuperBunchBtn2;
    public GameObject SuperBunchBtn3;
    public GameObject SuperPassivBtn1;
    public GameObject SuperPassivBtn2;
    public GameObject SuperPassivBtn3;

    public GameObject GroundPosPlayer1;

    public GameObject GroundArmbarPos;
    /// <summary>
    /// Written to the "Speed" Animator parameter. Submission and clinch setups swap the two when
    /// AiBool is true, while DeactivateGround and EndGround write them unswapped.
    /// </summary>
    public float Player1SpeedF;
    public float Player2SpeedF;


	/// <summary>
	/// Round-robin index into SubmissionList. RandomSubmission wraps it to 0 before reading, so
	/// between calls it may equal Count.
	/// </summary>
	private int SubmissionCounter;

	public GameObject KneeBar_Start_Pos;
	public GameObject Sub2_Ground_Pos;

	/// <summary>
	/// Seconds DeactivateGround waits before turning LookAtScript back on. It is set to 200
	/// whenever either fighter's life is 0 or less, which keeps facing off for the rest of that
	/// span.
	/// </summary>
	private float RotationDelayF;

	public GameObject GuitineStartPos;

	public GameObject MainCameraGO;

	public Transform TackleFinalPos;

	public TouchScript touchscript;

    /// <summary>
    /// Values 1, 2 and 3 select Submission1, Submission5 and Submission4. Any other value starts
    /// nothing, but the index still advances.
    /// </summary>
    public List<int> SubmissionList = new List<int>();

    public bool TutorialBool;

    public GameObject TutorialGO;

    /// <summary>
    /// Indexed by TakeDownDamage's argument and negated before it is passed to HealthScript.
    /// </summary>
    public float[] TakeDownDamageF;
    
    public float TimeWindow;         

       public Controller ControllerScript;
     
     /// <summary>
     /// Holds the value from the last CheckDamageValue call. It keeps its old value when no listed
     /// animation state matches.
     /// </summary>
     public float DamageValue2;

     public float MultiplyDmgValue;

	

     /// <summary>
     /// Hammer and elbow values are multiplied by -1 before reaching HealthScript.LifeFloat, while
     /// regular punch values are scaled by MultiplyDmgValue without negation. As a result, the sign
     /// HealthScript receives differs from the inspector value only for hammers and elbows.
     /// </summary>
     public float Damage_RegularPunches;
     public float Damage_LeftGroundHammer;
     public float Damage_RightGroundHammer;
     public float Damage_LeftElbow;
     public float Damage_RightElbow;

     public CameraScript CamScript;

     public GameObject RageGO;

     private float DelayTimeF;

     public GameObject TimeFreezeGO;

     /// <summary>
     /// One-shot switch: when it is true, the next DeactivateGround or EndGround skips re-showing
     /// AllButtonsGO and then clears it.
     /// </summary>
     public bool GameOverBool;

     /// <summary>
     /// EndGround re-enables AI components only while this is false, and always resets it to false
     /// at the end. Setting it to true therefore suppresses that re-enable for a single EndGround
     /// call.
     /// </summary>
     public bool NotBetweenRoundBool;

     public bool CorretDistanceBool;

     private float Timer;

     /// <summary>
     /// Raised by ActivateGroundLogic when the ground phase begins.
     /// </summary>
     public bool GroundEventBool;

     private float GroundEventTimer;

     public void SendHealthScriptPassiv()
    {
        
    }

    /// <summary>
    /// Picks the next ground jab trigger from the current state of Animator layer 5. The attacker
    /// branch runs when AiBool and Player1_LAY_On_Ground_Bool are equal. That is the combination
    /// ActivateGroundLogic always produces, so after a fresh ground entry attacker jabs are used.
    /// </summary>
    public void RegularAttacks()
    {

     if (!AiBool)
     {
          if (Player1_LAY_On_Ground_Bool == false)
          {
              // The idle and left-jab states both lead to the left jab trigger. Any other layer-5
              // state, such as the right jab, leads to the right one.
              if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("IdleAttacker") == true)
              {
                    Player1AnimC.SetTrigger("GroundJabLeft");
              }  
            else if (Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundLeftJab") == true)
            {
             Player1AnimC.SetTrigger("GroundJabLeft");
            }
            else
            {
             Player1AnimC.SetTrigger("GroundJabRight");
            }
          }
          else
          {
             // Defender punches alternate: while in LeftPunchDefender the right trigger fires, and
             // any other state fires the left one.
             if (Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("LeftPunchDefender") == true) 
             {
              Player1AnimC.SetTrigger("GroundJabRDefender");
             }
             else
             {
              Player1AnimC.SetTrigger("GroundJabLDefender");
             }
          }
     }
     else
     {
         // When AiBool is true the meaning of Player1_LAY_On_Ground_Bool is reversed, so lying on
         // the ground here leads to the attacker jabs.
         if (Player1_LAY_On_Ground_Bool == true)
         {
              if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("IdleAttacker") == true)
              {
                    Player1AnimC.SetTrigger("GroundJabLeft");
              }  
            else if (Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundLeftJab") == true)
            {
             Player1AnimC.SetTrigger("GroundJabLeft");
            }
            else
            {
             Player1AnimC.SetTrigger("GroundJabRight");
            }
         }
         else
         {
            if (Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("LeftPunchDefender") == true) 
            {
             Player1AnimC.SetTrigger("GroundJabRDefender");
            }
            else
            {
             Player1AnimC.SetTrigger("GroundJabLDefender");
            }
         }
     }  
    }


    /// <summary>
    /// Ends the hammer or elbow sequence by clearing the flag that those moves set.
    /// </summary>
    public void EndOFGroundSpecial()
    {
       RegularAttacksBool  = false;  
    }

    /// <summary>
    /// Setting SubmissionInt to 0 releases Player1's animator from whatever submission value it was
    /// holding.
    /// </summary>
    public void SubmissionEndOF()
    {
     Player1AnimC.SetInteger("SubmissionInt",0);
    }


    /// <summary>
    /// Resets the jab triggers first so a jab queued earlier does not fire after the hammer. The
    /// counter is incremented before the parity test, so the first call (1, odd) plays the right
    /// hammer and the second (2, even) plays the left one.
    /// </summary>
    public void HammerSlamGroundF()
    {
        Player1AnimC.ResetTrigger("GroundJabRight");
        Player1AnimC.ResetTrigger("GroundJabLeft");
        // This makes the next Player1GroundAttack use the hammer damage from CheckDamageValue
        // rather than the regular or clinch path.
        SpecialGroundPunches = true;
        RegularAttacksBool = true;
         HammerCounter++;
        if(HammerCounter %2 == 0)
        {
         Player1AnimC.SetTrigger("GRHammerLeft");	
        }
        else
        {
         Player1AnimC.SetTrigger("GRHammerRight");	
        }
        SuperBunchBtn2.SetActive(false);
    }

    /// <summary>
    /// Same pattern as HammerSlamGroundF: queued jabs are cleared, the special damage path is
    /// armed, and the counter parity alternates right (odd) and left (even). It hides
    /// SuperBunchBtn1 instead.
    /// </summary>
    public void ElbowGround()
    {
        Player1AnimC.ResetTrigger("GroundJabRight");
        Player1AnimC.ResetTrigger("GroundJabLeft");
        RegularAttacksBool = true;
        SpecialGroundPunches = true;
        ElbowCounter++;
        if(ElbowCounter%2 == 0)
        {
         Player1AnimC.SetTrigger("GRElbowLeft");	
        }
        else
        {
         Player1AnimC.SetTrigger("GRElbowRight");	
        }
        SuperBunchBtn1.SetActive(false);   

    }




	/// <summary>
	/// Despite the name, the choice is deterministic and cycles through SubmissionList. For
	/// example, with [1,3] successive calls run Submission1, Submission4, Submission1 and so on. An
	/// empty list makes SubmissionList[0] throw ArgumentOutOfRangeException.
	/// </summary>
	public void RandomSubmission()
	{
        if(TutorialBool == true)
        {
            // In tutorial mode Submission4 is always used, but the counter is still incremented
            // below.
            GetComponent<Tackle>().Submission4();
        }
        else
        {

         // The wrap happens before the read, so a counter left at Count by the previous call's
         // increment is brought back to 0 here.
         if(SubmissionCounter >= SubmissionList.Count)
         {
          SubmissionCounter = 0;
         } 

         if(SubmissionList[SubmissionCounter] == 1)
         {
            GetComponent<Tackle>().Submission1();    
         }
         if(SubmissionList[SubmissionCounter] == 2)
         {
            GetComponent<Tackle>().Submission5();    
         }
         if(SubmissionList[SubmissionCounter] == 3)
         {
            GetComponent<Tackle>().Submission4();    
         }
        }
         SubmissionCounter++;
	}


	/// <summary>
	/// Sets up the armbar: selects its camera, hides the ground bar and the third special button,
	/// and restarts both animators. It then places Player1 at GroundArmbarPos and schedules the
	/// mini game damage phase 3 seconds later.
	/// </summary>
	public void Submission1()
	{
     CamScript.Armbar_Cam_Bool = true;

     GroundBarGO.SetActive(false);
     SuperBunchBtn3.SetActive(false);
     
	// Rebind returns both animators to their default state. IdleFloat and Speed are written right
	// after it so the new state starts with this fight's values.
	Player1AnimC.Rebind();
	Player2AnimC.Rebind();
     
     Player1GO.GetComponent<Animator>().SetFloat("IdleFloat",Player1_IdleFloat);
     Player2GO.GetComponent<Animator>().SetFloat("IdleFloat",Player2_IdleFloat);

     // Tells CornerMiniGame which submission is running. Submission4 and Submission5 write 4 and
     // 5.
     CornerMiniGame.GetComponent<CornerMiniGame>().SubmissionEventInt = 1;

        if (AiBool == false)
        {
        Player1AnimC.SetFloat("Speed", Player1SpeedF);
        Player2AnimC.SetFloat("Speed", Player2SpeedF);
        }
        else
        {
        Player2AnimC.SetFloat("Speed", Player1SpeedF);
        Player1AnimC.SetFloat("Speed", Player2SpeedF);
        }


     // Clearing GroundInt stops any ground-strike state from competing with the submission
     // triggers set next.
     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0);  


     Player1AnimC.SetTrigger("ArmbarAttacker");
     Player2AnimC.SetTrigger("ArmbarDefender");

     // All three rotation axes are frozen so the physics body cannot tip the fighters while they
     // are being placed. Position stays free.
     Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
     Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;

     // Only Player1 is moved, taking both the position and the rotation of the marker.
     Vector3 NeuePosition  = GroundArmbarPos.transform.position;
     
     Vector3 Veuwer = GroundArmbarPos.transform.eulerAngles;

     Player1AnimC.gameObject.transform.eulerAngles = Veuwer;

     Player1AnimC.gameObject.transform.position = NeuePosition;

     CornerMiniGame.GetComponent<CornerMiniGame>().ArmBarBool = true;

     StartCoroutine(StartCornerMiniGameWithDelay(3.0f));
 	}


 	/// <summary>
 	/// Same sequence as Submission1, but with the Guitine trigger, camera flag and start marker.
 	/// </summary>
 	public void Submission4()
	{
     CornerMiniGame.GetComponent<CornerMiniGame>().SubmissionEventInt = 4;  
     CamScript.Guitine_Cam_Bool = true;
     
     GroundBarGO.SetActive(false);
		SuperBunchBtn3.SetActive(false);
	Player1AnimC.Rebind();
	Player2AnimC.Rebind();

 Player1GO.GetComponent<Animator>().SetFloat("IdleFloat",Player1_IdleFloat);
     Player2GO.GetComponent<Animator>().SetFloat("IdleFloat",Player2_IdleFloat);
     
     
        if (AiBool == false)
        {
        Player1AnimC.SetFloat("Speed", Player1SpeedF);
        Player2AnimC.SetFloat("Speed", Player2SpeedF);
        }
        else
        {
        Player2AnimC.SetFloat("Speed", Player1SpeedF);
        Player1AnimC.SetFloat("Speed", Player2SpeedF);
        }

     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0);  


     Player1AnimC.SetTrigger("GuitineAttacker");
     Player2AnimC.SetTrigger("GuitineDefender");

     Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
     Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;

     Vector3 NeuePosition  = GuitineStartPos.transform.position;
     Vector3 Veuwer = GuitineStartPos.transform.eulerAngles;
     Player1AnimC.gameObject.transform.eulerAngles = Veuwer; 
     Player1AnimC.gameObject.transform.position = NeuePosition;


        

    CornerMiniGame.GetComponent<CornerMiniGame>().GuitineBool = true;
    StartCoroutine(StartCornerMiniGameWithDelay(3.0f));
 	}


 	/// <summary>
 	/// Same sequence as Submission1 for the knee bar. Only the position of KneeBar_Start_Pos is
 	/// copied, so Player1 keeps its current rotation.
 	/// </summary>
 	public void Submission5()
	{
        CornerMiniGame.GetComponent<CornerMiniGame>().SubmissionEventInt = 5;
        CamScript.Knee_Bar_Cam_Bool = true;

        GroundBarGO.SetActive(false);
		SuperBunchBtn3.SetActive(false);
	Player1AnimC.Rebind();
	Player2AnimC.Rebind();

     Player1GO.GetComponent<Animator>().SetFloat("IdleFloat",Player1_IdleFloat);
     Player2GO.GetComponent<Animator>().SetFloat("IdleFloat",Player2_IdleFloat);


        if (AiBool == false)
        {
        Player1AnimC.SetFloat("Speed", Player1SpeedF);
        Player2AnimC.SetFloat("Speed", Player2SpeedF);
        }
        else
        {
        Player2AnimC.SetFloat("Speed", Player1SpeedF);
        Player1AnimC.SetFloat("Speed", Player2SpeedF);
        }

     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0);  



     Player1AnimC.SetTrigger("KneebarAttacker");
     Player2AnimC.SetTrigger("KneebarDefender");

     Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
     Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;

     Vector3 NeuePosition  = KneeBar_Start_Pos.transform.position;
     

     Player1AnimC.gameObject.transform.position = NeuePosition;

      CornerMiniGame.GetComponent<CornerMiniGame>().KneeBarBool = true;
	 StartCoroutine(StartCornerMiniGameWithDelay(3.0f));
 	}



    /// <summary>
    /// After DelayT seconds it starts the mini game damage phase for the human side: Player1 when
    /// AiBool is false, Player2 otherwise. If a round break began during the wait, nothing happens.
    /// </summary>
    IEnumerator StartCornerMiniGameWithDelay(float DelayT)
    {
        yield return new WaitForSeconds(DelayT);

        if(StartScript.BetweenTheRoundBool == false)
        {

         if(AiBool == false)
         {
         CornerMiniGame.GetComponent<CornerMiniGame>().StartMiniGameDMG_Player1();
         }
         else
         {
         CornerMiniGame.GetComponent<CornerMiniGame>().StartMiniGameDMG_Player2();  
         }
        }
    }

	/// <summary>
	/// Passive escape into a ground clinch. BtnInt 1 to 3 hides the matching passive button, and
	/// any other value hides none. It then restarts both animators and places Player2 at
	/// EndGroundPosIdleGround.
	/// </summary>
	public void Submission2(int BtnInt)
	{

     if(BtnInt == 1)
     {
        SuperPassivBtn1.SetActive(false);
     }
     if(BtnInt == 2)
     {
        SuperPassivBtn2.SetActive(false);
     }
     if(BtnInt == 3)
     {
        SuperPassivBtn3.SetActive(false);
     }




     // All action buttons and the ground bar are hidden while the mini game runs.
     AllButtonsGO.SetActive(false);

     GroundBarGO.SetActive(false);
      
	Player1AnimC.Rebind();
	Player2AnimC.Rebind();

     Player1GO.GetComponent<Animator>().SetFloat("IdleFloat",Player1_IdleFloat);
     Player2GO.GetComponent<Animator>().SetFloat("IdleFloat",Player2_IdleFloat);


        if (AiBool == false)
        {
        Player1AnimC.SetFloat("Speed", Player1SpeedF);
        Player2AnimC.SetFloat("Speed", Player2SpeedF);
        }
        else
        {
        Player2AnimC.SetFloat("Speed", Player1SpeedF);
        Player1AnimC.SetFloat("Speed", Player2SpeedF);
        }


     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0); 


        // Both AiBool branches set the same clinch triggers: Player1 bottom and Player2 top.
        if (AiBool == false)
     {

     Player1AnimC.SetTrigger("GroundClinchBottom");
     Player2AnimC.SetTrigger("GroundClinchTop");

     }
     else
     {

     Player1AnimC.SetTrigger("GroundClinchBottom");
     Player2AnimC.SetTrigger("GroundClinchTop");
        }

     Vector3 NeuePosition  = EndGroundPosIdleGround.transform.position;
     Vector3 Veuwer = EndGroundPosIdleGround.transform.eulerAngles;
     Player2AnimC.gameObject.transform.eulerAngles = Veuwer;
     Player2AnimC.gameObject.transform.position = NeuePosition;


     // The mini game object is activated before its component is called.
     CornerMiniGame.SetActive(true);  
     
     // AiBool selects the mini game entry point: the player-on-ground variant when it is false,
     // the regular continue variant when it is true.
     if (AiBool == false)
     {
     CornerMiniGame.GetComponent<CornerMiniGame>().StartContinueMiniGame_Player_On_Ground();
     }
     else
     {
     CornerMiniGame.GetComponent<CornerMiniGame>().StartContinueMiniGame();   
     }
 }

 /// <summary>
 /// Makes both capsule colliders solid again after a phase in which they were triggers.
 /// </summary>
 public void ActivateRest()
 {

    Player1AnimC.GetComponent<CapsuleCollider>().isTrigger = false;
    Player2AnimC.GetComponent<CapsuleCollider>().isTrigger = false;

 }
 /// <summary>
 /// Returns both fighters from ground or submission states to standing. It lifts them to y 1.01,
 /// keeps only their yaw, clears ground and submission state, and picks the standing-up animation
 /// from Player1's current layer-5 state and both fighters' life.
 /// </summary>
 public void DeactivateGround()
 {

    // Clears the special-move flag on the Tackle of each fighter, not only on this one.
    Player1AnimC.GetComponent<Tackle>().RegularAttacksBool = false;
    Player2AnimC.GetComponent<Tackle>().RegularAttacksBool = false;

    Player1AnimC.transform.position = new Vector3(Player1AnimC.transform.position.x,1.01f,Player1AnimC.transform.position.z);
    Player2AnimC.transform.position = new Vector3(Player2AnimC.transform.position.x,1.01f,Player2AnimC.transform.position.z);

    Player1AnimC.transform.eulerAngles = new Vector3(0,Player1AnimC.transform.eulerAngles.y,0);
    Player2AnimC.transform.eulerAngles = new Vector3(0,Player2AnimC.transform.eulerAngles.y,0);



     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0);  


    // The colliders become triggers here. ActivateRest or a later physics restore makes them solid
    // again.
    Player1AnimC.GetComponent<CapsuleCollider>().isTrigger = true;
    Player2AnimC.GetComponent<CapsuleCollider>().isTrigger = true;


    // The second assignment replaces the first, so only vertical position ends up frozen.
    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;	

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;

    CornerMiniGame.GetComponent<CornerMiniGame>().ResetMiniBarAll();
    CornerMiniGame.SetActive(false);

    // RejectTacle is set true here; RejectTacle() and its Animator bool of the same name set it
    // back to false.
    Player1AnimC.GetComponent<Animator>().SetBool("RejectTacle",true);
    Player2AnimC.GetComponent<Animator>().SetBool("RejectTacle",true);



     // If Player1 is in one of these ground-strike or clinch idle states, both fighters go to an
     // instant clinch transition, with top and bottom taken from Player1_LAY_On_Ground_Bool. When
     // either life is 0 or less, SubmissionInt 602/603 is set instead.
     if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("IdleAttacker") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ElbowLeft") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("Ground_RightJab") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundLeftJab") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundHammerLeft") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ElbowRight") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("IdleDefender") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("PassivGroundRight") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("RightPunchDefender") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("PassivGroundLeft") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("LeftPunchDefender") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ClinchIdleP") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("LeftPunchDefender") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ClinchIdleP") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ClinchIdleA") == true)
     {
       RotationDelayF = 0;

        if(Player1_LAY_On_Ground_Bool == true)
        {
        if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
           {
            Player1AnimC.SetTrigger("InstantTransitionClinchBottom");
            Player2AnimC.SetTrigger("InstantTransitionClinchTop");   
           } 
           else
           {
            Player1AnimC.SetInteger("SubmissionInt",602);
            Player2AnimC.SetInteger("SubmissionInt",603);
            RotationDelayF = 200;    
           }
        }
        else
        {
         // Same as above with the sides swapped: Player1 is on top here, so it gets the top
         // transition, or 603 instead of 602 when a life has run out.
         if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
           {
            Player2AnimC.SetTrigger("InstantTransitionClinchBottom");
            Player1AnimC.SetTrigger("InstantTransitionClinchTop");   
           } 
            else
           {
            Player1AnimC.SetInteger("SubmissionInt",603);
            Player2AnimC.SetInteger("SubmissionInt",602);
            RotationDelayF = 200;    
           }
        }

     }
     else
     {

          // Any other layer-5 state, such as a submission loop, gets SubmissionInt 500 on both
          // animators, or 501 if a fighter has no life left. In the 500 case RotationDelayF is not
          // set here, so it keeps its earlier value unless one of the checks below matches.
          if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
            {

             Player1AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",500); 
             Player2AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",500); 
            }
            else
            {
             RotationDelayF = 200;   
             Player1AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",501); 
             Player2AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",501); 
            }

     }

     // These checks override RotationDelayF for the submission idle states. For example, with both
     // fighters alive, guillotine idle waits 0.75 s before facing resumes, while armbar and knee
     // bar resume at once (0 s).
     if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("Guitine Attacker Idle") == true || 
        Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GuitineDefenderIdle") == true)
     {
      if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
            {
             RotationDelayF = 0.75f;
            }
            else
            {
             RotationDelayF = 200;
            }
     }

     if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ArmBarLooped") == true || 
        Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ArmBarLoppedPassiv") == true)
     {
      if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
            {
             RotationDelayF = 0;
            }
            else
            {
             RotationDelayF = 200;
            }
     }

     if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("KneeBarAttackerIdle") ==true || 
        Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("KneeBarDefenderIdle") == true)
     {
      if(Player1AnimC.GetComponent<HealthScript>().life > 0 && Player2AnimC.GetComponent<HealthScript>().life > 0)
            {
             RotationDelayF = 0;
            }
            else
            {
             RotationDelayF = 200;
            }
     }

     


    // The look-at re-enable runs after RotationDelayF seconds, independently of the rest of this
    // method.
    StartCoroutine(RotationDelay(RotationDelayF));

    // Restores normal playback after the 0.05 slowdown that RejectTacle applies.
    Player1AnimC.speed = 1;
    Player2AnimC.speed = 1;

    Player1AnimC.GetComponent<HealthScript>().ResetGroundBtns();
    Player2AnimC.GetComponent<HealthScript>().ResetGroundBtns();
// The submission camera flags are cleared before GroundTONormal_Cam switches the camera back to
// normal play.
CamScript.GroundBool = false;
                CamScript.Armbar_Cam_Bool = false;
                CamScript.Guitine_Cam_Bool = false;
                CamScript.Knee_Bar_Cam_Bool = false;
                CamScript.GroundTONormal_Cam();
                CamScript.CamShakingBool = false;
                
     // Player2's attack is cancelled by setting Attack to 0 and jumping straight to NoAttack, and
     // its AICombat is switched off.
     Player2AnimC.GetComponent<Animator>().SetInteger("Attack",0);
     Player2AnimC.GetComponent<Animator>().Play("NoAttack");
	 Player2AnimC.GetComponent<AICombat>().enabled = false;

     if(Player2AnimC.GetComponent<AICombat>())
     {
     Player2AnimC.GetComponent<AICombat>().GroundBool2 = false;
     Player2AnimC.GetComponent<AICombat>().NoAttacksAIBool2 = false;
     Player2AnimC.GetComponent<AICombat>().GroundStartedBool = false;
     }
     // AIMovement is re-enabled on whichever fighters have it, undoing ActivateGroundLogic.
     if(Player2AnimC.GetComponent<AIMovement>())
     {
     Player2AnimC.GetComponent<AIMovement>().enabled = true;
     }

     if(Player1AnimC.GetComponent<AIMovement>())
     {
     Player1AnimC.GetComponent<AIMovement>().enabled = true;
     }


    // Speed values are written unswapped here, regardless of AiBool.
    Player1AnimC.SetFloat("Speed", Player1SpeedF);
    Player2AnimC.SetFloat("Speed", Player2SpeedF);

    

   
    if(GameOverBool == false)
    {
    AllButtonsGO.SetActive(true);
    }
    GameOverBool = false;

    GroundBarGO.SetActive(false);
    // Drops Animator layer 8 back to 0 weight, undoing the 0.9 set in ActivateGroundLogic.
    Player1AnimC.SetLayerWeight(8,0);
    Player2AnimC.SetLayerWeight(8,0);

 }

 /// <summary>
 /// 1.5 s after it starts, it clears NoEventBool on Player1's InputScript and Player2's AICombat.
 /// Both components must exist on those objects.
 /// </summary>
 IEnumerator ExtraDelay()
  {
   yield return new WaitForSeconds(1.5f);
  
   Player1GO.GetComponent<InputScript> ().NoEventBool = false;
   Player2GO.GetComponent<AICombat> ().NoEventBool = false;
  
  }

 /// <summary>
 /// Started from EndGroundDelay, so these flags clear on their own timer, separate from EndGround.
 /// </summary>
 public void ExtraDelayEndGround()
 {
  StartCoroutine(ExtraDelay());   
 }


        /// <summary>
        /// After TimeF seconds, re-enables both LookAtScripts and resets their smoothing.
        /// </summary>
        IEnumerator RotationDelay(float TimeF)
    {
        yield return new WaitForSeconds(TimeF);


            Player1AnimC.GetComponent<LookAtScript>().enabled = true;
            Player2AnimC.GetComponent<LookAtScript>().enabled = true;
            Player1AnimC.GetComponent<LookAtScript>().ResetSmooth();
            Player2AnimC.GetComponent<LookAtScript>().ResetSmooth();         
        

        
        
        
    }

	/// <summary>
	/// Leaves the ground from the top through a clinch. After 0.5 s GetOutDelay sets SubmissionInt
	/// 500 and calls EndGroundDelay(2), so EndGround runs about 2.5 s after this call, unless a
	/// round break has begun.
	/// </summary>
	public void GetOutOfGround_FromTop()
	{

     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0);

      // Both AiBool branches set the same triggers.
      if (AiBool == false)
     {
     Player1AnimC.SetTrigger("GroundClinchBottom");
     Player2AnimC.SetTrigger("GroundClinchTop");  
     }
     else
     {
     Player1AnimC.SetTrigger("GroundClinchBottom");
     Player2AnimC.SetTrigger("GroundClinchTop");  
     }

     StartCoroutine(GetOutDelay());
	}
    
	
    /// <summary>
    /// Besides SubmissionInt and the camera flags, it hands the rest of the exit to EndGroundDelay
    /// with a 2 s delay.
    /// </summary>
    IEnumerator GetOutDelay()
     {
        yield return new WaitForSeconds(0.5f);

        Player1AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",500);
        Player2AnimC.GetComponent<Animator>().SetInteger("SubmissionInt",500);

        CamScript.GroundBool = false;
        CamScript.Guitine_Cam_Bool = false;
        CamScript.Armbar_Cam_Bool = false;
        CamScript.Knee_Bar_Cam_Bool = false;

        EndGroundDelay(2);
	 }
	


 /// <summary>
 /// A guillotine variant started through SubmissionInt values 5 and 6 rather than triggers. Unlike
 /// Submission1, 4 and 5, it sets no CamScript or CornerMiniGame flags and waits 5 seconds before
 /// the mini game damage phase.
 /// </summary>
 public void Submission3()
	{
     GroundBarGO.SetActive(false);
		SuperBunchBtn3.SetActive(false);
	Player1AnimC.Rebind();
	Player2AnimC.Rebind();
	
	 Player1GO.GetComponent<Animator>().SetFloat("IdleFloat",Player1_IdleFloat);
     Player2GO.GetComponent<Animator>().SetFloat("IdleFloat",Player2_IdleFloat);

        if (AiBool == false)
        {
        Player1AnimC.SetFloat("Speed", Player1SpeedF);
        Player2AnimC.SetFloat("Speed", Player2SpeedF);
        }
        else
        {
        Player2AnimC.SetFloat("Speed", Player1SpeedF);
        Player1AnimC.SetFloat("Speed", Player2SpeedF);
        }

     Player1AnimC.SetInteger("GroundInt",0); 
     Player2AnimC.SetInteger("GroundInt",0); 

     Player1AnimC.SetInteger("SubmissionInt",5);
     Player2AnimC.SetInteger("SubmissionInt",6); 

     Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
     Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;

     Vector3 NeuePosition  = GuitineStartPos.transform.position;
     Vector3 Veuwer = GuitineStartPos.transform.eulerAngles;
     Player1AnimC.gameObject.transform.eulerAngles = Veuwer; 
     Player1AnimC.gameObject.transform.position = NeuePosition;



        StartCoroutine(StartCornerMiniGameWithDelay(5.0f));
 	}

 
 /// <summary>
 /// Clears GroundInt on Player1's animator only; EndGroundPunch does the same on this object's own
 /// Animator.
 /// </summary>
 public void EndRegularAttack()
 {
	Player1AnimC.SetInteger("GroundInt",0); 
 }

 /// <summary>
 /// Applies takedown damage to Player2 in both AiBool branches. The table value is negated; for
 /// example, TakeDownDamageF[2] = 15 sends LifeFloat = -15. An index outside the array throws
 /// IndexOutOfRangeException.
 /// </summary>
 public void TakeDownDamage(int TakeDownInt)
 {
    if (AiBool == false)
     {
      Player2AnimC.GetComponent<HealthScript>().LifeFloat = -TakeDownDamageF[TakeDownInt];
      // DoNot_KO_HIM_Now is raised before GetLifeGround(0), so HealthScript sees it while applying
      // the damage.
      Player2AnimC.GetComponent<HealthScript>().DoNot_KO_HIM_Now = true;     
      Player2AnimC.GetComponent<HealthScript>().GetLifeGround(0);    
     }
     else
     {
        Player2AnimC.GetComponent<HealthScript>().LifeFloat = -TakeDownDamageF[TakeDownInt];
        
      Player2AnimC.GetComponent<HealthScript>().DoNot_KO_HIM_Now = true;     
      Player2AnimC.GetComponent<HealthScript>().GetLifeGround(0);    
     }
 }   

    /// <summary>
    /// Enters the ground phase after a takedown. It turns off touch and joystick input and AI
    /// movement, marks the AI as grounded, and shows the ground UI for the side in control. It then
    /// freezes both bodies and snaps Player1 to TackleFinalPos.
    /// </summary>
    public void ActivateGroundLogic()
    {
   
     if(TutorialBool == true)
     {
     TutorialGO.GetComponent<TutorialScript>().FreezeTutorial_Ground_PunchesHints();
    }

    
    touchscript.enabled = false;
    JoyStickGO.SetActive(false);

    // Both bars are hidden first so that only the one chosen below ends up visible.
    Passiv_Ground_Bar.SetActive(false);
    Activ_Ground_Bar.SetActive(false);
     

        if (Player2AnimC.GetComponent<AICombat>())
        {
            Player2AnimC.GetComponent<AICombat>().GroundBool2 = true;
        }

        if (Player1AnimC.GetComponent<AICombat>())
        {
            Player1AnimC.GetComponent<AICombat>().GroundBool2 = true;
        }

        if (Player2AnimC.GetComponent<AIMovement>())
        {
            Player2AnimC.GetComponent<AIMovement>().enabled = false;
        }

        if (Player1AnimC.GetComponent<AIMovement>())
        {
            Player1AnimC.GetComponent<AIMovement>().enabled = false;
        }


    CamScript.GroundBool = true;
     GroundEventBool = true;
 

        AllButtonsGO.SetActive(false);
        GroundBarGO.SetActive(true);

        // With AiBool true, Player1 lies underneath and gets the passive bar, and this object's
        // own AICombat is marked as on top, so an AICombat must be present here. Otherwise Player1
        // is on top with the active bar, and Player2's AICombat is told it is not on top.
        if (AiBool == true)
        {
            Player1AnimC.GetComponent<HealthScript>().ResetGroundBtns();
            Passiv_Ground_Bar.SetActive(true);
            Player1_LAY_On_Ground_Bool = true;
            // The lying flag is copied to the opponent's Tackle so both instances branch the same
            // way in RegularAttacks and DeactivateGround.
            Player2AnimC.GetComponent<Tackle>().Player1_LAY_On_Ground_Bool = true;
            this.GetComponent<AICombat>().AI_IsON_TOP_Ground_Bool = true;
        }
        else
        {
            this.GetComponent<HealthScript>().ResetGroundBtns();
            Player1_LAY_On_Ground_Bool = false;
            Player2AnimC.GetComponent<Tackle>().Player1_LAY_On_Ground_Bool = false;
            Activ_Ground_Bar.SetActive(true);
            Player2AnimC.GetComponent<AICombat>().AI_IsON_TOP_Ground_Bool = false;
        }

     

    // With gravity off, all constraints frozen and the bodies kinematic, the physics engine does
    // not move them, so the positions written below hold.
    Player1AnimC.GetComponent<Rigidbody>().useGravity = false;
    Player2AnimC.GetComponent<Rigidbody>().useGravity = false;

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    Player1AnimC.GetComponent<Rigidbody>().isKinematic = true;
    Player2AnimC.GetComponent<Rigidbody>().isKinematic = true;

   



    Player1AnimC.transform.position = TackleFinalPos.position;
    Player1AnimC.transform.eulerAngles = TackleFinalPos.eulerAngles;

    // Both fighters are set to y 0.973, the ground height, slightly below the 1.01 standing height
    // used on exit.
    Player1AnimC.transform.position = new Vector3(Player1AnimC.transform.position.x,0.973f,Player1AnimC.transform.position.z);
    Player2AnimC.transform.position = new Vector3(Player2AnimC.transform.position.x,0.973f,Player2AnimC.transform.position.z);

    // Layer 8 is given 0.9 weight for the ground phase; DeactivateGround sets it back to 0.
    Player1AnimC.SetLayerWeight(8,0.9f);
    Player2AnimC.SetLayerWeight(8,0.9f);
    
    }

public void EndGroundPunch()
{
     GetComponent<Animator>().SetInteger("GroundInt",0); 
}








    /// <summary>
    /// Assigns the clip and calls Play, which restarts that AudioSource even if it is already
    /// playing. PlayGrapSound does the same on Player2's source.
    /// </summary>
    public void PlayGroundSound()
    {
        Player1AudioSource.clip = GroundSound;
        Player1AudioSource.Play();


    }

    public void PlayGrapSound()
    {
        Player2AudioSource.clip = GrapSound;
        Player2AudioSource.Play();
    }






	/// <summary>
	/// Both AiBool branches do the same thing. They hide the buttons, show the mini game, stop
	/// smooth facing, clear RejectTacle and slow both animators to 0.05 speed. That speed holds
	/// until DeactivateGround, ContinueGround, EndGroundDelay or EndGround sets it back to 1.
	/// </summary>
	public void RejectTacle()
	{
        if (AiBool == true)
        {
            AllButtonsGO.SetActive(false);
            CornerMiniGame.SetActive(true);
            Player1AnimC.GetComponent<LookAtScript>().FacingSmmoth = false;
            Player2AnimC.GetComponent<LookAtScript>().FacingSmmoth = false;
            Player1AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
            Player2AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
            Player1AnimC.SetBool("RejectTacle", false);
            Player2AnimC.SetBool("RejectTacle", false);

            Player1AnimC.speed = 0.05f;
            Player2AnimC.speed = 0.05f;
        }
        else
        {
            AllButtonsGO.SetActive(false);
            CornerMiniGame.SetActive(true);
            Player1AnimC.GetComponent<LookAtScript>().FacingSmmoth = false;
            Player2AnimC.GetComponent<LookAtScript>().FacingSmmoth = false;
            Player1AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
            Player2AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
            Player1AnimC.SetBool("RejectTacle", false);
            Player2AnimC.SetBool("RejectTacle", false);
            Player1AnimC.speed = 0.05f;
            Player2AnimC.speed = 0.05f;
        }	

	}
  




 /// <summary>
 /// Picks the damage for Player1's current layer-5 state. Only one state can be current, so at most
 /// one branch applies. For example, with Damage_RegularPunches 4 and MultiplyDmgValue 1.5, a jab
 /// gives 6 and a defender punch gives 3; Damage_RightGroundHammer 10 gives -10.
 /// </summary>
 private void CheckDamageValue()
 {
    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("Ground_RightJab") == true ||
     Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundLeftJab")  == true )
    {
     DamageValue2 = Damage_RegularPunches * MultiplyDmgValue;
    }

    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundHammerRight") == true)
    {
     DamageValue2 = Damage_RightGroundHammer * -1;  
    }

    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("GroundHammerLeft") == true)
    {
    DamageValue2 = Damage_LeftGroundHammer * -1; 
    }
    
    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ElbowRight") == true)
    {
    DamageValue2 = Damage_RightElbow * -1;
    }

    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("ElbowLeft") == true)
    {
     DamageValue2 = Damage_LeftElbow * -1;
    }
    
    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("RightPunchDefender") == true)
    {
    DamageValue2 = Damage_RegularPunches * MultiplyDmgValue *0.5f;
    }
    if(Player1AnimC.GetCurrentAnimatorStateInfo(5).IsName("PassivGroundLeft") == true)
    {
     DamageValue2 = Damage_RegularPunches * MultiplyDmgValue *0.5f;
    }
 }


    /// <summary>
    /// Applies one ground hit to Player2's HealthScript. The special flag chooses the hammer/elbow
    /// value; otherwise PassivInt chooses between the regular value and the clinch path (700). Each
    /// call applies damage once, because the second block only runs when the flag was already true
    /// on entry.
    /// </summary>
    public void Player1GroundAttack(int PassivInt)
    {
        CheckDamageValue();

     if(SpecialGroundPunches == false)
     {
        if(PassivInt != 700)
        {
        Player2AnimC.GetComponent<HealthScript>().LifeFloat = DamageValue2;
        Player2AnimC.GetComponent<HealthScript>().GetLifeGround(PassivInt);    
        }
        else
        {
         // The clinch factor is the fill fraction of the progress bar when Player1 started the
         // clinch, or the AI's regen power otherwise. For example, sizeDelta.y 150 over MaxSizeF
         // 300 gives 0.5, so with punches 4 and multiplier 1.5 the damage is 0.5*4*1.5*4 = 12. A
         // MaxSizeF of 0 makes the division yield infinity or NaN.
         float BarInt;
        if(CornerMiniGame.GetComponent<CornerMiniGame>().Player1_Started_Clinch == true)
        {

        RectTransform rtMAXX = CornerMiniGame.GetComponent<CornerMiniGame>().ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;

        
        BarInt = rtMAXX.sizeDelta.y /(float)CornerMiniGame.GetComponent<CornerMiniGame>().MaxSizeF;
        }
        else
        {
        BarInt = CornerMiniGame.GetComponent<CornerMiniGame>().RegenPowerClinch_AI;    
        }
        Player2AnimC.GetComponent<HealthScript>().LifeFloat = BarInt * Damage_RegularPunches * MultiplyDmgValue * 4;
        Player2AnimC.GetComponent<HealthScript>().GetLifeGround(PassivInt);  
        SpecialGroundPunches = false;  
        }
     }   
        
         
        if(SpecialGroundPunches == true)
        {
        Player2AnimC.GetComponent<HealthScript>().LifeFloat = DamageValue2;
        Player2AnimC.GetComponent<HealthScript>().GetLifeGround(PassivInt); 
        SpecialGroundPunches = false; 
        }      
   
    }

 /// <summary>
 /// Re-shows the ground bar 1.45 s later unless a round break has begun in the meantime.
 /// </summary>
 IEnumerator DelayShowGroundBorder()
 {
 yield return new WaitForSeconds(1.45f);

        if (StartScript.BetweenTheRoundBool == false)
        {
          GroundBarGO.SetActive(true);
        }

 }

 public void ContinueGroundIdle()
 {
	Player1AnimC.transform.position = EndGroundPosIdleGround.transform.position; 
 }


 /// <summary>
 /// After 1.25 s, resumes the ground phase through ContinueGround, skipped if a round break has
 /// begun.
 /// </summary>
 public void ContinueGroundDelay()
 {
 
 StartCoroutine(ContinueGroundDelayF());
 }

 IEnumerator ContinueGroundDelayF()
 {
    yield return new WaitForSeconds(1.25f);

        if (StartScript.BetweenTheRoundBool == false)
        {
          ContinueGround();  
        }

     
 }


public void FixTacklePosition()
{
 
  
 
}




/// <summary>
/// Turns the ground camera on after DelayTimerF seconds.
/// </summary>
IEnumerator DelayCamGround(float DelayTimerF)
{
 yield return new WaitForSeconds(DelayTimerF); 

 CamScript.GroundBool = true;
}




/// <summary>
/// Returns to the ground phase without redoing ActivateGroundLogic. It restores animator speed,
/// shows the ground bar at once and again after 1.45 s, enables the ground camera after 2 s, and
/// makes bodies kinematic without gravity. Player1 is snapped to TackleFinalPos at y 0.973;
/// Player2's position is left alone and constraints are not changed.
/// </summary>
public void ContinueGround()
{

     RegularAttacksBool = false;

 Player1AnimC.speed = 1;
 Player2AnimC.speed = 1;


    StartCoroutine(DelayCamGround(2.0f));
     
    GroundBarGO.SetActive(true);
     

    
    Player1AnimC.GetComponent<CapsuleCollider>().isTrigger = false;
    Player2AnimC.GetComponent<CapsuleCollider>().isTrigger = false;

    



    StartCoroutine(DelayShowGroundBorder());
  
    Player1AnimC.GetComponent<Rigidbody>().useGravity = false;
    Player2AnimC.GetComponent<Rigidbody>().useGravity = false;

    Player1AnimC.GetComponent<Rigidbody>().isKinematic = true;
    Player2AnimC.GetComponent<Rigidbody>().isKinematic = true;


  Player1AnimC.transform.position = TackleFinalPos.position;
    Player1AnimC.transform.eulerAngles = TackleFinalPos.eulerAngles;



    Player1AnimC.transform.position = new Vector3(Player1AnimC.transform.position.x,0.973f,Player1AnimC.transform.position.z);
}




public void DelayShoBorder()
{
    StartCoroutine(DelayShowGroundBorder());
}

/// <summary>
/// Calls ControllerScript.ColliderON, then restores normal physics on both bodies. The second
/// constraints write replaces the first, leaving only rotation frozen, and the colliders become
/// solid.
/// </summary>
public void ActivateColliders()
{
    ControllerScript.ColliderON();


    Player1AnimC.GetComponent<Rigidbody>().useGravity = true;
    Player2AnimC.GetComponent<Rigidbody>().useGravity = true;

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;  

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

    Player1AnimC.GetComponent<Rigidbody>().isKinematic = false;
    Player2AnimC.GetComponent<Rigidbody>().isKinematic = false;


    Player1AnimC.GetComponent<CapsuleCollider>().isTrigger = false;
    Player2AnimC.GetComponent<CapsuleCollider>().isTrigger = false;
}
/// <summary>
/// Same physics restore as ActivateColliders, without touching the colliders or the Controller.
/// EndGround calls it last.
/// </summary>
private void ActivatePhyisics()
{
    Player1AnimC.GetComponent<Rigidbody>().useGravity = true;
    Player2AnimC.GetComponent<Rigidbody>().useGravity = true;

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

        Player1AnimC.GetComponent<Rigidbody>().isKinematic = false;
        Player2AnimC.GetComponent<Rigidbody>().isKinematic = false;
}




/// <summary>
/// Turns smooth facing back on and restarts its timer, the reverse of what RejectTacle does.
/// </summary>
public void StartFirstCorrectioN()
{
    Player1AnimC.GetComponent<LookAtScript>().FacingSmmoth = true;
    Player2AnimC.GetComponent<LookAtScript>().FacingSmmoth = true;
    Player1AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
    Player2AnimC.GetComponent<LookAtScript>().TimerFloat = 0.0f;
}


/// <summary>
/// Stands both fighters up at once: it clears the camera flags, resets speed, keeps only yaw,
/// freezes Player1's vertical position and lifts both to y 1.01. The full EndGround then follows
/// after DelayT seconds. For example, with DelayT = 2, ExtraDelay clears NoEventBool at 1.5 s and
/// EndGround runs at 2 s.
/// </summary>
public void EndGroundDelay(float DelayT)
{

 DelayTimeF = DelayT;

       

     CamScript.GroundBool = false;
                CamScript.Guitine_Cam_Bool = false;
                CamScript.Armbar_Cam_Bool = false;
                CamScript.Knee_Bar_Cam_Bool = false;

Player1AnimC.speed = 1;
 Player2AnimC.speed = 1;

    Player1AnimC.transform.eulerAngles = new Vector3(0,Player1AnimC.transform.eulerAngles.y,0);
    Player2AnimC.transform.eulerAngles = new Vector3(0,Player2AnimC.transform.eulerAngles.y,0);



    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
    
     Player1AnimC.transform.position = new Vector3(Player1AnimC.transform.position.x,1.01f,Player1AnimC.transform.position.z);
     Player2AnimC.transform.position = new Vector3(Player2AnimC.transform.position.x,1.01f,Player2AnimC.transform.position.z);

 StartCoroutine(DelayGroundEnd(DelayTimeF));
 ExtraDelayEndGround();


}

 /// <summary>
 /// Runs EndGround after DelayTime seconds unless a round break has begun.
 /// </summary>
 IEnumerator DelayGroundEnd(float DelayTime)
 {
    yield return new WaitForSeconds(DelayTime);
    if (StartScript.BetweenTheRoundBool == false)
    {
     EndGround();
    }
 }

/// <summary>
/// Nudges Player1 forward along its facing and adds 25 degrees of yaw. For example, facing +Z at
/// (0,1,0), it moves to (0,1,0.35), or to (0,1,0.4) when AiBool is true.
/// </summary>
public void CorrectyMyPosB()
{
  if (AiBool == false)
     {
    Player1AnimC.transform.position = Player1AnimC.transform.position + Player1AnimC.transform.forward * 0.35f; 
    Player1AnimC.transform.eulerAngles = new Vector3(Player1AnimC.transform.eulerAngles.x,Player1AnimC.transform.eulerAngles.y + 25 ,Player1AnimC.transform.eulerAngles.z);
    
     }
      else
     {
     Player1AnimC.transform.position = Player1AnimC.transform.position + Player1AnimC.transform.forward * 0.4f; 
     Player1AnimC.transform.eulerAngles = new Vector3(Player1AnimC.transform.eulerAngles.x,Player1AnimC.transform.eulerAngles.y + 25 ,Player1AnimC.transform.eulerAngles.z);
     }
}

public void Correcty_MY_POSITION()
{
 StartCoroutine(delayCorrect());
}

/// <summary>
/// After 0.35 s, and only when AiBool is true, it steps Player1 back 0.1 along its facing.
/// </summary>
IEnumerator delayCorrect()
{
yield return new WaitForSeconds(0.35f);
  
 if (AiBool == true)
     {
    Player1AnimC.transform.position = Player1AnimC.transform.position - Player1AnimC.transform.forward* 0.1f;   
     }
} 

/// <summary>
/// Fully leaves the ground phase. It resets the AI side's notmorenow, the ground buttons, the
/// camera and look-at, restores physics on both bodies, re-enables AI, joystick and touch input,
/// and restores speeds and the action buttons.
/// </summary>
public void EndGround()
{
 Player1AnimC.speed = 1;
 Player2AnimC.speed = 1;

 // notmorenow is reset on the AICombat of the fighter the AI controls: Player1 when AiBool is
 // true, Player2 otherwise.
 if(AiBool == true)
 {
        if (Player1AnimC.GetComponent<AICombat>())
        {
         Player1AnimC.GetComponent<AICombat>().notmorenow = 0;
        }
   }
   else
   {
       if (Player2AnimC.GetComponent<AICombat>())
       {
         Player2AnimC.GetComponent<AICombat>().notmorenow = 0;
       }
   }
    Player1AnimC.GetComponent<HealthScript>().ResetGroundBtns();
    Player2AnimC.GetComponent<HealthScript>().ResetGroundBtns();

                CamScript.GroundBool = false;
                CamScript.Guitine_Cam_Bool = false;
                CamScript.Armbar_Cam_Bool = false;
                CamScript.Knee_Bar_Cam_Bool = false;

                CamScript.GroundTONormal_Cam();



     
    
        Player1AnimC.GetComponent<LookAtScript>().enabled = true;
        Player2AnimC.GetComponent<LookAtScript>().enabled = true;
        Player1AnimC.GetComponent<LookAtScript>().ResetSmooth();
        Player2AnimC.GetComponent<LookAtScript>().ResetSmooth();
         

    
    Player1AnimC.GetComponent<CapsuleCollider>().isTrigger = false;
    Player2AnimC.GetComponent<CapsuleCollider>().isTrigger = false;

    // Each Rigidbody is checked before use. The constraints are set to None and then replaced by
    // FreezeRotation.
    if(Player1AnimC.GetComponent<Rigidbody>())
    {
    Player1AnimC.GetComponent<Rigidbody>().useGravity = true;
    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    Player1AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

    Player1AnimC.GetComponent<Rigidbody>().isKinematic = false;
    }
     if(Player2AnimC.GetComponent<Rigidbody>())
    {
    Player2AnimC.GetComponent<Rigidbody>().useGravity = true;
    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    Player2AnimC.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

    Player2AnimC.GetComponent<Rigidbody>().isKinematic = false;
	
     
     }
     if(Player2AnimC.GetComponent<AICombat>())
     {

     Player2AnimC.GetComponent<AICombat>().GroundBool2 = false;

     Player2AnimC.GetComponent<AICombat>().NoAttacksAIBool2 = false;
     Player2AnimC.GetComponent<AICombat>().GroundStartedBool = false;
     

         // AI components and the joystick are re-enabled only when NotBetweenRoundBool is false.
         if(NotBetweenRoundBool == false)
         {
         Player2AnimC.GetComponent<AICombat>().enabled = true;
         Player2AnimC.GetComponent<AIMovement>().enabled = true;
             JoyStickGO.SetActive(true);
             UltimateJoystick.ResetJoystick("Movement");
             ControllerScript.ColliderON();
         }
     }
     if(Player1AnimC.GetComponent<AICombat>())
     {

     Player1AnimC.GetComponent<AICombat>().GroundBool2 = false;
     Player1AnimC.GetComponent<AICombat>().NoAttacksAIBool2 = false;
     Player1AnimC.GetComponent<AICombat>().GroundStartedBool = false;
     
         if(NotBetweenRoundBool == false)
         {
         Player1AnimC.GetComponent<AICombat>().enabled = true;
         Player1AnimC.GetComponent<AIMovement>().enabled = true;
             JoyStickGO.SetActive(true);
             UltimateJoystick.ResetJoystick("Movement");
             ControllerScript.ColliderON();
         }
     }


    // Touch input and the joystick return regardless of the flag above, and the flag is then
    // reset.
    touchscript.enabled = true;
    JoyStickGO.SetActive(true);
    UltimateJoystick.ResetJoystick("Movement");
    NotBetweenRoundBool = false;

    Player1AnimC.SetFloat("Speed", Player1SpeedF);
    Player2AnimC.SetFloat("Speed", Player2SpeedF);

   


    if(GameOverBool == false)
    {
    AllButtonsGO.SetActive(true);
    }
    GameOverBool = false;

    GroundBarGO.SetActive(false);

   // This re-applies the physics settings already written above, for both bodies.
   ActivatePhyisics();

}

/// <summary>
/// Layer 6 goes to full weight here; LessIntensityBlock lowers it to 0.65.
/// </summary>
public void MoreIntensityBlock()
{
 GetComponent<Animator>().SetLayerWeight(6,1);   
}

public void LessIntensityBlock()
{
    GetComponent<Animator>().SetLayerWeight(6,0.65f);  
}
	void Update()
	{
		

    }
}
