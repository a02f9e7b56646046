/*
 * Drives a snapping carousel built on a Scrollbar. Awake fills the price, fee and ability labels
 * from the matching int lists, spreads one stop per item evenly over 0..1, and jumps to the stop
 * saved under "MultiplayerEvent". Each frame, Update reads touch phases to decide whether the user
 * is dragging. It enlarges the item whose stop is within about 0.07 of the bar value, using the
 * Animator flag "BigBool". After 0.75 s without dragging it eases the bar onto that stop.
 * TEST_LoadLevelIfClicked uses the last enlarged item (oldInt): it compares gold with that item's
 * entry fee, then either records the choice and loads "EmptyScene" or plays a beep.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScrollScript : MonoBehaviour 
{
	public GameObject BtnClickGo;
	public bool ButtonClickedBool;
	
	public float StepLength;
	
	public bool DraggingBool;
	private float lastvalue;
	
	private float currentvalue;
	
	private float  StartCurrentValue;
	
	private int Samecounter;
	
	public float dif;
	public float smalestDif;
	
	private float TimerF;
	
	private Vector2 EndVector2;
	private Vector2 StartVector2;
	
	
	public float finalF;
	
	private float minDistanceX;
	
	public int oldInt;
	
	public GameObject GlobalGoldScript;




	public List<int> Gold_Prices_Int = new List<int>();
	public List<int> EntyFee_Int = new List<int>();
	public List<int> Abillity_Int = new List<int> ();
	public List<Text> EntyFee = new List<Text>();
	public List<Text> GoldPrice = new List<Text>();
	public List<Text> AbillityPoints = new List<Text> ();
	public List<GameObject> ScrollrectObjects = new List<GameObject>();
	public List<float> ALL_Pos = new List<float>();
	
	public GameObject BeepSoundGO;
	
	float speedF = 1.0F;
	
	void Awake ()
	{
		for (int i = 0; i < GoldPrice.Count; i++ ) 
		{
			GoldPrice[i].text = Gold_Prices_Int[i].ToString();
		}
		for (int i = 0; i < EntyFee.Count; i++ ) 
		{
			EntyFee[i].text = EntyFee_Int[i].ToString();
		}
		for (int i = 0; i < AbillityPoints.Count; i++ ) 
		{
			AbillityPoints[i].text = Abillity_Int[i].ToString();
		}
		minDistanceX = Screen.height / 25f;
		// Stops are equally spaced. For example, 5 items give StepLength 1/(5-1) = 0.25, so
		// ALL_Pos becomes 0, 0.25, 0.5, 0.75, 1.
		StepLength = 1.0f / (ScrollrectObjects.Count - 1);
		for (int i = 0; i < ScrollrectObjects.Count; i++)
		{
			ALL_Pos.Add(StepLength * i); 
		}

		// The saved index is used directly to index ALL_Pos and ScrollrectObjects, so it must lie
		// in 0..Count-1.
		GetComponent<Scrollbar> ().value = ALL_Pos [ObscuredPrefs.GetInt ("MultiplayerEvent")]; 
		ScrollrectObjects [ObscuredPrefs.GetInt ("MultiplayerEvent")].GetComponent<Animator> ().SetBool ("BigBool", true);
		DraggingBool = true;
		// DraggingBool is true here, so Update only highlights and does not ease the bar
		// elsewhere; DelayShowBig applies the saved stop once more after 0.5 s.
		StartCoroutine (DelayShowBig ());
	}
	
	/// <summary>
	/// Clears every "BigBool" first so that only the saved item is enlarged when the carousel is
	/// shown again.
	/// </summary>
	public void ShowAgain ()
	{
		for (int i = 0; i < ScrollrectObjects.Count; i++)
		{
			ScrollrectObjects[i].GetComponent<Animator>().SetBool("BigBool", false);
		}
		GetComponent<Scrollbar> ().value = ALL_Pos [ObscuredPrefs.GetInt ("MultiplayerEvent")]; 
		ScrollrectObjects [ObscuredPrefs.GetInt ("MultiplayerEvent")].GetComponent<Animator> ().SetBool ("BigBool", true);
		DraggingBool = true;
		StartCoroutine (DelayShowBig ());
	}

	IEnumerator DelayShowBig()
	{
		yield return new WaitForSeconds (0.5f);
		GetComponent<Scrollbar> ().value = ALL_Pos [ObscuredPrefs.GetInt ("MultiplayerEvent")]; 
		ScrollrectObjects [ObscuredPrefs.GetInt ("MultiplayerEvent")].GetComponent<Animator> ().SetBool ("BigBool", true);
	}
	
	/// <summary>
	/// This is the only place currentvalue is refreshed, and Update copies it into
	/// StartCurrentValue when a touch begins.
	/// </summary>
	public void GetCurrentScrollPos ()
	{
		currentvalue = GetComponent<Scrollbar>().value;
		
	}
	
	public void LoadLevelIfClicked ()
	{
	}
	
	public void TEST_LoadLevelIfClicked ()
	{
		// oldInt is the item Update last enlarged, and the purchase path runs only while its
		// animator still reports "BigBool".
		if (ScrollrectObjects[oldInt].GetComponent<Animator>().GetBool("BigBool") == true)
		{

			int ActivCheck = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
			// A fee equal to the balance passes: with 100 gold and a fee of 100 the event starts.
			if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold") >= EntyFee_Int[oldInt]){
			BtnClickGo.GetComponent<PlaySingleAudio>().SucessSound();
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MultiplayerEvent", oldInt);

			//Diffuculty
			int AllDiffucultyTemp = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("MultiplayerEvent_diffuculty");
			// Adds the chosen index to the running total: a stored 3 plus oldInt 2 saves 5.
			AllDiffucultyTemp += oldInt;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MultiplayerEvent_diffuculty", AllDiffucultyTemp);
				//Event Counter Started!!
				int MultiplayerEvent_Started = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("MultiplayerEvent_Started");
				MultiplayerEvent_Started++;
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MultiplayerEvent_Started", MultiplayerEvent_Started);
			GlobalGoldScript.GetComponent<GlobalGoldScript>().CalcGold(0);
				//Started An Event jsut now
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Send_Multiplayer", 1);
			GetComponent<LoadLevel>().LoadLevelFunc("EmptyScene");
			} 
			else{				
				// Not enough gold: the beep object's sound plays and nothing is saved.
				BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound ();
			}




		}
	}

	
	void Update ()
	{
		for (int i =0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
			{
				// A new touch stops dragging, so the easing timer below starts counting.
				DraggingBool = false;
				StartCurrentValue = currentvalue;
			}
			
			if (Input.GetTouch(i).phase == TouchPhase.Moved) 
			{
				TimerF = 0.0f;
				// Moving resets the timer, so snapping waits until 0.75 s after the last movement.
				DraggingBool = true;
			}

			if (Input.GetTouch(i).phase == TouchPhase.Ended) 
			{
				
				
				if (EndVector2.x < 0)
				{
					EndVector2 = new Vector2(EndVector2.x * -1, EndVector2.y);
				}
				
				
				DraggingBool = false;
				
				float diffFloat = StartCurrentValue - currentvalue;
				
				if (diffFloat < 0)
				{
					diffFloat = diffFloat * -1;
				}

			}
		}   
		
		
		if (DraggingBool == false)
		{
			
			TimerF += Time.deltaTime;
			
			dif = 0f;

			for (int i = 0; i < ScrollrectObjects.Count; i++)
			{
				dif = ALL_Pos[i] - GetComponent<Scrollbar>().value;
				// Window of ±0.0714 around each stop. With stops 0.25 apart, a bar value of 0.3 is
				// 0.05 from 0.25, so item 1 is chosen. At 0.375 no item is within the window, so
				// Samecounter keeps its last value.
				if (dif < 0.07142855f && dif > -0.07142855f)
				{
					
					smalestDif = dif;
					Samecounter = i;
					// "BigBool" is set true only when the chosen index changes; items outside the
					// window are set false on every frame.
					if (oldInt != Samecounter)
					{
						ScrollrectObjects[i].GetComponent<Animator>().SetBool("BigBool", true);
						oldInt = Samecounter;
					}
				}
				else
				{
					ScrollrectObjects[i].GetComponent<Animator>().SetBool("BigBool", false);
				}
				
				
				
			}

			if (TimerF > 0.75f)
			{
				// speedF is the SmoothDamp velocity carried between frames, and 0.75 s is the
				// smoothing time toward the chosen stop.
				GetComponent<Scrollbar>().value = Mathf.SmoothDamp(GetComponent<Scrollbar>().value, ALL_Pos[Samecounter], ref speedF, 0.75f);
			}
		}
		
		else
		{
			for (int i = 0; i < ScrollrectObjects.Count; i++)
			{
				dif = ALL_Pos[i] - GetComponent<Scrollbar>().value;
				if (dif < 0.07142855f && dif > -0.07142855f)
				{
					
					smalestDif = dif;
					Samecounter = i;
					
					if (oldInt != Samecounter)
					{
						ScrollrectObjects[i].GetComponent<Animator>().SetBool("BigBool", true);
						oldInt = Samecounter;
					}
					
				}
				else
				{
					ScrollrectObjects[i].GetComponent<Animator>().SetBool("BigBool", false);
				}
				
				
				
			}
			
			// While dragging, the timer stays at zero, so the snap never starts during a drag.
			TimerF = 0; 
		}
	}
	
}
