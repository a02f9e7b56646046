/*
 * Positions and aims a Unity camera so it frames two player objects, easing its transform toward a
 * target each frame with Vector3.SmoothDamp. While standing, the target is the players' midpoint
 * plus a clamped distance behind Player1, turned about Y. While GroundBool is set, the target is
 * one of several anchor objects picked by the hold flags and Player1TopBool. Shake and adjust
 * modes add or withhold a random offset that RandomCamMovementGround renews. Other scripts drive
 * it through the public flags and methods, and CamPOS is moved along the standing path each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    /// <summary>
    /// Velocity state that SmoothDamp carries between frames; the position blends in every branch
    /// share it, as does the Euler-angle blend in the rotate branch.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Kept separate so CamPOS damps independently of the camera.
    /// </summary>
    Vector3 velocity2 = Vector3.zero;
    Vector3 lookVelocity = Vector3.zero;
    public GameObject Player1;
    public GameObject Player2;
    public Vector3 Offset;
    public float distance;
    public float CameraAngle;
    public bool FirstPerson;
    public GameObject HeadPlayer1;
    public GameObject HeadPlayer2;
    float shaketimer;
    public bool Player1Bool;
    Vector3 dirHead;
    Vector3 SavePos;
    public Light SunLight;
    public Light CamLight;
    public GameObject CamPOS;
    Vector3 MiddlePoint;
    bool SetDistanceOnce;
    public bool BlockedViewBool;
    GameObject BlockingGO;
    RaycastHit hit;
    bool hitBool;
    public bool GroundBool;
    public bool Player1TopBool;
    public bool MiddelPointsOnce;
    public bool RotateCamBool;
    Vector3 dir1;
    bool doItOnce;

    public bool CamRotatePlayer1;
    public bool CamRotatePlayer2;
    public float DistanceCamMid;
    public Vector3 Ground_Offset;
    public float ReduceY;
    public float GroundAngle;
    /// <summary>
    /// Baselines captured in Awake; RandomCamMovementGround always jitters around them rather than
    /// around already-jittered values, so the offsets do not drift.
    /// </summary>
    private float StartDistanceCamMid;
    private Vector3 StartGround__Offset;
    private float StartGroundAngle;
    private float GroundTimerF;
    public GameObject GroundCamPos;
    public GameObject GroundCamPos_Cam_POS_Player_ON_Bottom;
    public GameObject ArmBarPos;
    public GameObject ArmBarPos_Cam_POS_Player_ON_Bottom;
    public bool Armbar_Cam_Bool;
    public bool Guitine_Cam_Bool;
    public GameObject Guitine_Cam_POS;
    public GameObject Guitine_Cam_POS_Player_ON_Bottom;
    public bool Knee_Bar_Cam_Bool;
    public GameObject Knee_Bar_Cam_POS;
    public GameObject Knee_Bar_Cam_POS_Player_ON_Bottom;
    private Vector3 RandomOffset;
    private Vector3 OldCamLookAt;

    private void Awake()
    {

            // Awake uses the line from Player2 to Player1, whereas Update uses the reverse of
            // Player1's forward.
            dir1 = (Player1.transform.position - Player2.transform.position);
            distance = Vector3.Distance(Player1.transform.position, Player2.transform.position);
            distance = distance * 1f;
            // Keeps the camera from closing in when the players start close together.
            if(distance < 2.344005f)
            {
                distance = 2.344005f;
            }
        dir1 = Quaternion.Euler(0, -CameraAngle, 0) * dir1;

        MiddlePoint = Vector3.Lerp(Player1.transform.position, Player2.transform.position, 0.5f);
        // A smooth time of 0 makes this an immediate placement rather than an eased move.
        transform.position = Vector3.SmoothDamp(transform.position, MiddlePoint + dir1.normalized * distance + Offset, ref velocity, 0f); //normal pos
        StartDistanceCamMid = DistanceCamMid;
        StartGround__Offset = Ground_Offset;
        StartGroundAngle = GroundAngle;
    }
    public void CameraAngleFunc(float anglevalue)
    {
        // A slider value of 0.5 gives a 90 degree turn about Y, and 1 gives 180.
        CameraAngle = anglevalue * 180;
        Debug.Log(anglevalue);
    }

    public void CameraDistance(float anglevalue)
    {
        distance = 1.7f; //normal distance
        // A value of 0 gives 1.7 and 1 gives 3.7. Update recomputes distance from the players
        // every frame unless RotateCamBool is set.
        distance = distance + anglevalue*2;
        Debug.Log(anglevalue);
    }

    public void CameraHeightFunc(float heightValue)
    {
        Offset = new Vector3(0, 0, 0);
        Offset = Offset + new Vector3(0, 5 * heightValue, 0); //move cam only Y up for 5 m. (When camera height is 1 max)
        // Low values are floored, so 0.1 gives 0.5, which is raised to 1.25, while 0.5 gives 2.5.
        if(Offset.y < 1.25f)
        {
            Offset = new Vector3(0f,1.25f,0);
        }
        Debug.Log(heightValue);
    }

    public void RandomCamMovementGround()
    {
        // The integer overload of Random.Range excludes its upper bound, so each axis gets -0.3 to
        // 0.299 after dividing by 1000.
        var x = Random.Range(-300, 300); //ground cam circle shake
        var y = Random.Range(-300, 300);
        var z = Random.Range(-300, 300);
        RandomOffset =  new Vector3(x / 1000f, z / 1000f, y/ 1000f);
        Ground_Offset = StartGround__Offset + RandomOffset;
        var distanceRandom = Random.Range(-300, 300);
        DistanceCamMid = StartDistanceCamMid + (distanceRandom /1000f);
        var AngleRandom = Random.Range(-300, 300);
        // Dividing by 20 gives an angle change from -15 up to just under 15 degrees.
        GroundAngle = StartGroundAngle + (AngleRandom / 20f);
    }

    public void AddExtraMovment()
    {

    }
    public void StartSingleShake()
    {
        StartCoroutine(CamShakeOff());
    }

    IEnumerator CamShakeOff()
    {
        // A fresh offset is chosen first, so the half-second nudge in Update uses a new random
        // direction.
        RandomCamMovementGround();
        SingleShakeBool = true;
        yield return new WaitForSeconds(.45f);
        SingleShakeBool = false;
    }
    public void GroundTONormal_Cam() //reset cam
    {
        // The timer restarts so Update holds the adjust mode for a full 1.5 seconds.
        CamAdjustingF = 0;
        AdjustCamBool = true; //Adding cam extra without shake to get random postion
    }

    float CamAdjustingF;
    public bool AdjustCamBool;
    public bool CamShakingBool;
    public bool SingleShakeBool;
    private Vector3 NewCamLookPos;
    private Vector3 TestCamC;

    void Update()
    {
        if (RotateCamBool)
        {
            if (!doItOnce)
            {
                doItOnce = true;
            }

            // Eases the Euler angles toward a z target 180 degrees away, with a 5 second smooth
            // time; the target moves with the current angles each frame.
            transform.eulerAngles = Vector3.SmoothDamp(transform.eulerAngles, transform.eulerAngles + new Vector3(0, 0, -180f), ref velocity, 5f);
        }
        else
        {
            MiddlePoint = Vector3.Lerp(Player1.transform.position, Player2.transform.position, 0.5f);
            // The camera sits behind Player1, opposite the direction it faces.
            dir1 = (Player1.transform.forward * -1);
            distance = Vector3.Distance(Player1.transform.position, Player2.transform.position);
            if (distance < 2.344005f)
            {
                distance = 2.344005f;
            }
            // With players 5 m apart the distance becomes 4, and with them 1 m apart it becomes
            // 2.344005.
            if (distance > 4f)
            {
                distance = 4;
            }

            if (!GroundBool)
            {
                if (!CamRotatePlayer1 && !CamRotatePlayer2)
                {
                    dir1 = Quaternion.Euler(0, -CameraAngle, 0) * dir1;
                }
                else
                {
                    // A flag for just one player turns the view to a fixed side, -70 degrees for
                    // Player1 and -110 for Player2; both flags or neither fall back to
                    // CameraAngle.
                    if (CamRotatePlayer1 && !CamRotatePlayer2)
                    {
                        dir1 = Quaternion.Euler(0, -70f, 0) * dir1;
                    }
                    if (CamRotatePlayer2 && !CamRotatePlayer1)
                    {
                        dir1 = Quaternion.Euler(0, -110f, 0) * dir1;
                    }
                    if (CamRotatePlayer2 && CamRotatePlayer1)
                    {
                        dir1 = Quaternion.Euler(0, -CameraAngle, 0) * dir1;
                    }
                }
            }
            else
            {
                dir1 = Quaternion.Euler(0, -CameraAngle, 0) * dir1;
            }

            if (!GroundBool)
            {
                // Standing height is fixed here, which replaces any value set by CameraHeightFunc.
                Offset = new Vector3(0, 1.25f, 0); //keeps fix on 1.25
                if (!AdjustCamBool)
                {
                    if (!CamShakingBool)
                    {
                        if (!SingleShakeBool)
                        {
                            // The look point is 1.25 / 1.15, about 1.09 m above the midpoint,
                            // slightly under the camera's own offset.
                            transform.LookAt(MiddlePoint + new Vector3(0, (Offset.y / 1.15f), 0));
                            transform.position = Vector3.SmoothDamp(transform.position, MiddlePoint + dir1.normalized * distance + Offset, ref velocity, 0.3f);
                        }
                        else
                        {
                            transform.LookAt(MiddlePoint + new Vector3(0, (Offset.y / 1.15f), 0));
                            // During a single shake the random offset shifts the target for the
                            // 0.45 seconds that CamShakeOff holds the flag.
                            transform.position = Vector3.SmoothDamp(transform.position, MiddlePoint + dir1.normalized * distance + Offset + RandomOffset, ref velocity, 0.3f);
                        }
                    }
                    if (CamShakingBool)
                    {
                        // Continuous shaking picks a new offset once the timer passes one second,
                        // and it eases more slowly, at 0.65.
                        GroundTimerF += Time.deltaTime;

                        if (GroundTimerF > 1f)
                        {
                            RandomCamMovementGround();
                            GroundTimerF = 0;
                        }

                        transform.position = Vector3.SmoothDamp(transform.position, MiddlePoint + dir1.normalized * distance + Offset + RandomOffset, ref velocity, 0.65f);
                        transform.LookAt(MiddlePoint + new Vector3(0, (Offset.y / 1.15f), 0));

                    }
                }

                // Same follow as the plain case with no random offset. The timer only advances
                // while standing, so the mode ends 1.5 seconds into standing play.
                if (AdjustCamBool) //No shake only to adjust the cam nice to random pos on normal
                {
 
                    transform.LookAt(MiddlePoint + new Vector3(0, (Offset.y / 1.15f), 0));
                    transform.position = Vector3.SmoothDamp(transform.position, MiddlePoint + dir1.normalized * distance + Offset, ref velocity, 0.3f);
                    CamAdjustingF = CamAdjustingF + Time.deltaTime;
                    if(CamAdjustingF > 1.5f)
                    {
                        AdjustCamBool = false;
                        CamAdjustingF = 0;
                    }
                }


            }
            else
            {
                // On the ground a new random offset is picked about once a second.
                GroundTimerF += Time.deltaTime;

                if (GroundTimerF > 1f)
                {
                    RandomCamMovementGround();
                    GroundTimerF = 0;
                }
                // When more than one hold flag is set, each of their blocks runs in the same
                // frame, each damping from the position the previous one left.
                if (!Guitine_Cam_Bool && !Armbar_Cam_Bool && !Knee_Bar_Cam_Bool)
                {
                    if (Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, GroundCamPos.transform.position + RandomOffset, ref velocity, 0.65f);
                    }

                    if (!Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, GroundCamPos_Cam_POS_Player_ON_Bottom.transform.position + RandomOffset, ref velocity, 0.65f);
                    }
                }
                if (Guitine_Cam_Bool)
                {
                    if (Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, Guitine_Cam_POS.transform.position + RandomOffset, ref velocity, 0.65f);
                    }

                    if (!Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, Guitine_Cam_POS_Player_ON_Bottom.transform.position + RandomOffset, ref velocity, 0.65f);
                    }
                }
                if (Armbar_Cam_Bool)
                {
                    if (Player1TopBool)
                    {
                        // With Player1 on top, the armbar view reuses GroundCamPos raised by 1 m;
                        // ArmBarPos is not read here.
                        transform.position = Vector3.SmoothDamp(transform.position, GroundCamPos.transform.position + RandomOffset + new Vector3(0, 1f, 0), ref velocity, 0.65f);
                    }

                    if (!Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, ArmBarPos_Cam_POS_Player_ON_Bottom.transform.position + RandomOffset, ref velocity, 0.65f);
                    }

                    // Set every frame while the armbar flag holds, so the adjust mode is active
                    // when the camera returns to standing.
                    AdjustCamBool = true;
                }
                if (Knee_Bar_Cam_Bool)
                {
                    if (Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, Knee_Bar_Cam_POS.transform.position + RandomOffset, ref velocity, 0.65f);
                    }

                    if (!Player1TopBool)
                    {
                        transform.position = Vector3.SmoothDamp(transform.position, Knee_Bar_Cam_POS_Player_ON_Bottom.transform.position + RandomOffset, ref velocity, 0.65f);
                    }
                }
                // Uses the baseline ground offset, with its height divided by ReduceY, as a fixed
                // start point.
                OldCamLookAt = MiddlePoint + new Vector3(StartGround__Offset.x, (StartGround__Offset.y / ReduceY), StartGround__Offset.z);
                TestCamC = MiddlePoint + new Vector3(0, (Offset.y / 1.15f), 0);
                // The start point is rebuilt each frame, so this is one damped step from it toward
                // the standing look point; only lookVelocity carries over between frames.
                NewCamLookPos = Vector3.SmoothDamp(OldCamLookAt, TestCamC, ref lookVelocity, 2f);
                transform.LookAt(NewCamLookPos);
            }

            // Restores the standing height so CamPOS always tracks the standing target, even while
            // the camera itself is on a ground anchor.
            Offset = new Vector3(0f, 1.25f, 0);
                CamPOS.transform.position = Vector3.SmoothDamp(CamPOS.transform.position, MiddlePoint + dir1.normalized * distance + Offset, ref velocity2, 0.3f);

        }
    }
}
