/*
 * Triggers a one-off timed "rage" buff for one side of a two-fighter match. Every Interval
 * seconds, Update rolls a random number until a roll succeeds. MoreDamage then records both
 * fighters' animator "Speed" values and skews them: the player's side gets faster in player mode,
 * and the AI's side in AI mode. It also grants energy and shows rage visuals. After 8.75 seconds,
 * ReduceDamage restores the recorded speeds and hides the visuals. Reset ends the buff, while
 * StartAgain only clears the timers.
 */
using UnityEngine;

public class RandomRage : MonoBehaviour {
	public float RandomRangePercentage;
	public float Interval;
	public float AddDamageValue;
	public GameObject SoundsGO;
	
	public float RandomTimer;
	public bool RageBool;
	public GameObject RageImgPlayer;
	public GameObject RageBGImage;
	public float RageTimer;
	public bool RageBoolOnce;

	public float StartEnergyRegen;

	public AudioClip RageSound;

	public bool AIBool;


	public bool TutorialBool;
	public GameObject TutorialGO;
	public GameObject Player1;
	public GameObject Player2;

	public GameObject MainCamGO;
	public GameObject SubCamGO;

	float GetSpeedFP1;
	float BaseSpeedP1;

	float GetSpeedFP2;
	float BaseSpeedP2;
	// Use this for initialization
	void Start ()
	{
		// Copies Player1's energyRegen2 once, when the scene starts.
		StartEnergyRegen = Player1.GetComponent<HealthScript> ().energyRegen2;

	
	}

	public void RageSoundFunc ()
	{
		SoundsGO.GetComponent<AudioSource> ().clip = RageSound;
		SoundsGO.GetComponent<AudioSource> ().Play ();

	}
	
	/// <summary>
	/// Both animator speeds are stored before they are changed, so that ReduceDamage can put back
	/// the exact pre-rage values. In player mode, speeds of 1.0 and 1.0 become 1.15 for Player1 and
	/// 0.9 for Player2. AI mode applies the same factors the other way round.
	/// </summary>
	void MoreDamage ()
	{
		BaseSpeedP1 = Player1.GetComponent<Animator> ().GetFloat ("Speed");
		BaseSpeedP2 = Player2.GetComponent<Animator> ().GetFloat ("Speed");
		// In player mode, Player1 gains the buff: rage image and background, sound, 200 energy,
		// and a camera rotation flag.
		if (!AIBool) {

						RageImgPlayer.SetActive (true);
						RageBGImage.SetActive (true);
						RageSoundFunc ();
			Player1.GetComponent<HealthScript> ().GetEnergy (200.0f);
						GetSpeedFP1 = Player1.GetComponent<Animator> ().GetFloat ("Speed");
						
						GetSpeedFP1 = GetSpeedFP1 * 1.15f;

							Player1.GetComponent<Animator> ().SetFloat ("Speed", GetSpeedFP1);

						GetSpeedFP2 = Player2.GetComponent<Animator> ().GetFloat ("Speed");
						
						GetSpeedFP2 = GetSpeedFP2 * 0.9f;

							Player2.GetComponent<Animator> ().SetFloat ("Speed", GetSpeedFP2);

			MainCamGO.GetComponent<CameraScript> ().CamRotatePlayer1 = true;
				}

	
		// In AI mode, only the rage image is shown. Player2's aggressiveness is set to 0.5 and it
		// receives the 200 energy.
		if (AIBool) {
			RageImgPlayer.SetActive (true);
			Player2.GetComponent<AICombat> ().MoreAgressivF = 0.5f;
			Player2.GetComponent<HealthScript> ().GetEnergy (200.0f);
			
			GetSpeedFP1 = Player1.GetComponent<Animator> ().GetFloat ("Speed");
			
			GetSpeedFP1 = GetSpeedFP1 * 0.9f;

				Player1.GetComponent<Animator> ().SetFloat ("Speed", GetSpeedFP1);
			
			GetSpeedFP2 = Player2.GetComponent<Animator> ().GetFloat ("Speed");
			
			GetSpeedFP2 = GetSpeedFP2 * 1.15f;

				Player2.GetComponent<Animator> ().SetFloat ("Speed", GetSpeedFP2);
		}
		
	}
	
	/// <summary>
	/// Undoes MoreDamage and also forces Time.timeScale back to 1. Each mode clears its own camera
	/// flag: CamRotatePlayer1 in player mode, CamRotatePlayer2 in AI mode. Only player mode hides
	/// the background and resets its animator speed. It also notifies the tutorial when
	/// TutorialBool is set.
	/// </summary>
	void ReduceDamage ()
	{

		Time.timeScale = 1.0f;
		if (!AIBool) {
						RageImgPlayer.SetActive (false);
						MainCamGO.GetComponent<CameraScript> ().CamRotatePlayer1 = false;
						RageBGImage.SetActive (false);
						RageBGImage.GetComponent<Animator> ().speed = 1.0f;
							Player1.GetComponent<Animator> ().SetFloat ("Speed", BaseSpeedP1);
			
							Player2.GetComponent<Animator> ().SetFloat ("Speed", BaseSpeedP2);
			
						if (TutorialBool) {
								TutorialGO.GetComponent<TutorialScript> ().Reset_Rage_Event ();
						}
				}

		if (AIBool) {
			RageImgPlayer.SetActive (false);
			MainCamGO.GetComponent<CameraScript> ().CamRotatePlayer2 = false;
			Player2.GetComponent<AICombat> ().MoreAgressivF = 0.0f;

				Player1.GetComponent<Animator> ().SetFloat ("Speed", BaseSpeedP1);

				Player2.GetComponent<Animator> ().SetFloat ("Speed", BaseSpeedP2);
		}
	}

	/// <summary>
	/// Ends a running rage immediately by clearing the timers and then undoing its effects. Neither
	/// Reset nor StartAgain clears RageBoolOnce, so the random roll does not run again afterwards.
	/// </summary>
	public void Reset ()
	{
		RageBool = false;
		RageTimer = 0.0f;
		RandomTimer = 0.0f;

		ReduceDamage ();
	}

	/// <summary>
	/// Like Reset, but it leaves the speeds and visuals as they are.
	/// </summary>
	public void StartAgain ()
	{
		RageBool = false;
		RageTimer = 0.0f;
		RandomTimer = 0.0f;		
	}
	// Update is called once per frame
	void Update ()
	{
	
		// RageBoolOnce limits the roll to a single success per component.
		if (!RageBoolOnce) {
			RandomTimer += Time.deltaTime;
						if (RandomTimer > Interval) {
								// The integer Random.Range excludes its upper bound, so RangeF
								// runs from 1.000 to 99.999. If RandomRangePercentage is 20, about
								// 19% of the rolls succeed.
								float RangeF = ((Random.Range (1000, 100000))/1000.0f);
								if (RangeF < RandomRangePercentage) {
										MoreDamage ();
										RageBool = true;
										RageBoolOnce = true;
								}
								// The timer restarts after every roll, whether or not it succeeds,
								// so one roll happens each Interval.
								RandomTimer = 0.0f;
						}
				}

		if (RageBool) {
			RageTimer += Time.deltaTime;

			// The background animates faster as the rage goes on. It starts at speed 1 and reaches
			// about 2.72 at 8.75 seconds.
			RageBGImage.GetComponent<Animator> ().speed = 1.0f + (RageTimer / 5.1f);


						if (RageTimer > 8.75f) {
								ReduceDamage ();
								RageBool = false;
								RageTimer = 0.0f;
						}
				}
	}
}
