using UnityEngine;

//The player's touch input in the fight: taps and swipes become the Controller's punches.
//Upper half of the screen = head, lower half = body. Short touch = tap (jab), a move = swipe:
//sideways = hook, up = uppercut, down = body punches. A very long swipe is a big step in its direction.
public class TouchScript : MonoBehaviour {

	public Controller Controller_Script;
	public GameObject TutorialGO;

	public bool TutorialBool; //tell the TutorialScript which punches were thrown
	public bool No_BigSwipeBool; //no big steps
	public bool No_Tutorial_Punches; //no punches

	public float JoyStickAreaF = 0.35f; //left part of the screen that belongs to the joystick while it is shown
	public float MinEnergyF = 30; //the Controller's keys need the same energy

	Vector2[] StartVector2 = new Vector2[10];
	Vector2[] EndVector2 = new Vector2[10];
	bool[] AttackTouchBool = new bool[10];

	void Start ()
	{
		if (!Controller_Script) {
			Controller_Script = GetComponent<Controller> ();
		}
	}

	void OnEnable ()
	{
		for (int i = 0; i < AttackTouchBool.Length; i++) {
			AttackTouchBool [i] = false;
		}
	}

	void Update ()
	{
		for (int i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.GetTouch (i);
			int id = touch.fingerId; //Input lists the touches anew each frame: a finger keeps its id
			if (id >= AttackTouchBool.Length) {
				continue;
			}

			if (touch.phase == TouchPhase.Began) {
				StartVector2 [id] = touch.position;
				EndVector2 [id] = touch.position;
				AttackTouchBool [id] = !OnJoyStick (touch.position);
			}

			if (touch.phase == TouchPhase.Moved) {
				EndVector2 [id] = touch.position;
			}

			if (touch.phase == TouchPhase.Ended) {
				EndVector2 [id] = touch.position;
				if (AttackTouchBool [id]) {
					AttackTouchBool [id] = false;
					Attack (StartVector2 [id], EndVector2 [id]);
				}
			}
		}
	}

	bool OnJoyStick (Vector2 Position)
	{
		GameObject JoyStickGO = Controller_Script ? Controller_Script.JoyStickGO : null;
		if (JoyStickGO && JoyStickGO.activeSelf) {
			return Position.x < Screen.width * JoyStickAreaF;
		}
		return false;
	}

	void Attack (Vector2 StartPos, Vector2 EndPos)
	{
		if (!Controller_Script) {
			return;
		}
		float minDistance = Screen.height / 20f;
		float BigSwipeDistance = Screen.height / 3f;
		Vector2 Direction = EndPos - StartPos;
		float DistanceF = Vector2.Distance (StartPos, EndPos);
		bool HeadBool = StartPos.y >= Screen.height / 2f;
		bool SidewaysBool = Direction.x * Direction.x >= Direction.y * Direction.y;

		if (DistanceF > minDistance && DistanceF >= BigSwipeDistance) {
			BigSwipe (Direction, SidewaysBool);
			return;
		}

		if (No_Tutorial_Punches) {
			return;
		}
		if (Controller_Script.MyHealthScript && Controller_Script.MyHealthScript.energy < MinEnergyF) {
			return;
		}

		if (DistanceF <= minDistance) {
			if (HeadBool) {
				Controller_Script.TapJabHead ();
				if (TutorialBool && TutorialGO) {
					TutorialGO.GetComponent<TutorialScript> ().Tutorial_Jab ();
				}
			} else {
				Controller_Script.TapJabBody ();
				if (TutorialBool && TutorialGO) {
					TutorialGO.GetComponent<TutorialScript> ().TutorialBodyPunches ();
				}
			}
			return;
		}

		if (SidewaysBool) {
			if (HeadBool) {
				Controller_Script.SwipeR ();
				if (TutorialBool && TutorialGO) {
					TutorialGO.GetComponent<TutorialScript> ().TutorialHooks ();
				}
			} else {
				Controller_Script.SwipeRLow ();
				if (TutorialBool && TutorialGO) {
					TutorialGO.GetComponent<TutorialScript> ().TutorialBodyPunches ();
				}
			}
		} else if (Direction.y > 0) {
			Controller_Script.SwipeUP ();
			if (TutorialBool && TutorialGO) {
				TutorialGO.GetComponent<TutorialScript> ().Tutorial_UpperCut ();
			}
		} else {
			Controller_Script.SwipeDown2 ();
			if (TutorialBool && TutorialGO) {
				TutorialGO.GetComponent<TutorialScript> ().TutorialBodyPunches ();
			}
		}
	}

	//right = forward, left = backward, up = left, down = right (as the Controller's Up/Down turn into Left/Right)
	void BigSwipe (Vector2 Direction, bool SidewaysBool)
	{
		if (No_BigSwipeBool || !Controller_Script.PlayerAnimator) {
			return;
		}
		TutorialScript Tutorial_Script = null;
		if (TutorialBool && TutorialGO) {
			Tutorial_Script = TutorialGO.GetComponent<TutorialScript> ();
		}

		if (SidewaysBool) {
			if (Direction.x > 0) {
				Controller_Script.PlayerAnimator.SetBool ("BigStepForward", true);
				if (Tutorial_Script) {
					Tutorial_Script.RecieveResult_Moevemnt_Forward_1_BIG ();
				}
			} else {
				Controller_Script.PlayerAnimator.SetBool ("BigStepBackward", true);
				if (Tutorial_Script) {
					Tutorial_Script.RecieveResult_Moevemnt_Backward_1_BIG ();
				}
			}
		} else {
			if (Direction.y > 0) {
				Controller_Script.PlayerAnimator.SetBool ("BigStepLeft", true);
				if (Tutorial_Script) {
					Tutorial_Script.RecieveResult_Moevemnt_Left_1_BIG ();
				}
			} else {
				Controller_Script.PlayerAnimator.SetBool ("BigStepRight", true);
				if (Tutorial_Script) {
					Tutorial_Script.RecieveResult_Moevemnt_Right_1_BIG ();
				}
			}
		}
	}
}
