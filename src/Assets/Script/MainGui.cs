/*
 * Drives the main menu's Google Play Games sign-in and profile picture, reports achievements and
 * leaderboard scores from saved progress, and uploads the player's avatar, country and name. Start
 * activates the platform and shows any avatar URL already cached in ObscuredPrefs. About a second
 * later, LoginDelay calls Login2 to authenticate. For the first 1.5 seconds, Update polls
 * authentication and, once signed in, saves profile data through ES2 and syncs it through
 * UploadDBMultiplayer. The once flag is shared by TryLogin, Update and Get_Other_Player_Image, so
 * an image is fetched or uploaded only while none has been applied, and the sign-in paths set
 * LoadLevel.Connected_Bool when LoadLeveGO is assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using  GooglePlayGames;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class MainGui : MonoBehaviour {
	private const float FontSizeMult = 0.05f;
	public bool MultiPlayer_Scene=false;
	public Image G_Play_Image;
	public GameObject LoginBtnGO;
	public GameObject LoadLeveGO;
	/// <summary>
	/// Set on the first pass of CheckAllAchievments after login, so achievement checks run at most
	/// once for the life of this component.
	/// </summary>
	bool checkOnce=false;
	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate ();
		// An avatar URL cached after a previous successful download is shown right away and copied
		// into the ES2 multiplayer file, so the profile has a URL before sign-in finishes.
		if(ObscuredPrefs.GetString("MyUrl")!=string.Empty && ObscuredPrefs.GetString("MyUrl")!=null)
		{
			string AvatarFirstURL = (ObscuredPrefs.GetString("MyUrl"));
			ES2.Save<string>(AvatarFirstURL,"My_Multiplayer_Fighter.txt?tag=AvatarURL");
			StartCoroutine(Get_Other_Player_Image(AvatarFirstURL));
		}
		StartCoroutine(LoginDelay());
	}
	bool UpdatePicOnce=false;
	/// <summary>
	/// Waits 0.7 s, activates the platform again, then waits 0.3 s more before Login2, so sign-in
	/// starts about one second after Start.
	/// </summary>
	IEnumerator LoginDelay()
	{
		yield return new WaitForSeconds(0.7f);
		GooglePlayGames.PlayGamesPlatform.Activate ();
		yield return new WaitForSeconds(0.3f);
		Login2();
	}
	/// <summary>
	/// Each achievement is reported at 100 percent only when its threshold is met and its
	/// ObscuredPrefs flag is still 0. The flag becomes 1 only inside the success callback, so a
	/// failed report leaves it at 0 for a later instance to resend. For example, career stage 120
	/// reports the 50 and 100 achievements but not 130.
	/// </summary>
	void CheckAllAchievments()
	{
		if (LoggedIN == true && checkOnce == false) {
			checkOnce=true;
			// Career stage is read from a separate ES2 file for each weight class; a class with no
			// saved stage reports nothing.
			if(ES2.Exists("My_LW_FighterCareer.txt?tag=CareerStage"))
			{
				int Stage = ES2.Load<int>("My_LW_FighterCareer.txt?tag=CareerStage");
				if(Stage>=50 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_LW_50")==0)//lw 50
				{
					Social.ReportProgress("ACHIEVEMENT_ID_LW_50", 100, (bool success) => 
					           {
					    if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_LW_50",1);
						}
					});
				}
				if(Stage>=100 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_LW_100")==0)//lw 100
				{
					Social.ReportProgress("ACHIEVEMENT_ID_LW_100", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_LW_100",1);
						}
					});
				}
				if(Stage>=130 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_LW_130")==0)//lw 130
				{
					Social.ReportProgress("ACHIEVEMENT_ID_LW_130", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_LW_130",1);
						}
					});
				}
				
				
			}
			
			if(ES2.Exists("My_MW_FighterCareer.txt?tag=CareerStage"))
			{
				int Stage = ES2.Load<int>("My_MW_FighterCareer.txt?tag=CareerStage");
				if(Stage>=50 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_MW_50")==0)//MW 50
				{
					Social.ReportProgress("ACHIEVEMENT_ID_MW_50", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_MW_50",1);
						}
					});
				}
				if(Stage>=100 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_MW_100")==0)//MW 100
				{
					Social.ReportProgress("ACHIEVEMENT_ID_MW_100", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_MW_100",1);
						}
					});
				}
				if(Stage>=130 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_MW_130")==0)//MW 130
				{
					Social.ReportProgress("ACHIEVEMENT_ID_MW_130", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_MW_130",1);
						}
					});
				}
			}
			
			if(ES2.Exists("My_HW_FighterCareer.txt?tag=CareerStage"))
			{
				int Stage = ES2.Load<int>("My_HW_FighterCareer.txt?tag=CareerStage");
				if(Stage>=50 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_HW_50")==0)//HW 50
				{
					Social.ReportProgress("ACHIEVEMENT_ID_HW_50", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_HW_50",1);
						}
					});
				}
				if(Stage>=100 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_HW_100")==0)//HW 100
				{
					Social.ReportProgress("ACHIEVEMENT_ID_HW_100", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_HW_100",1);
						}
					});
				}
				if(Stage>=130 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_HW_130")==0)//HW 130
				{
					Social.ReportProgress("ACHIEVEMENT_ID_HW_130", 100, (bool success) => 
					           {
						if(success)
						{
							ObscuredPrefs.SetInt("ACHIEVEMENT_ID_HW_130",1);
						}
					});
				}
			}
			
			
			// Tournament and challenge completion count only when the stored value is exactly 1;
			// any other value skips the report.
			int LW_TOURNAMENT = ObscuredPrefs.GetInt ("Complete_Tournamnet_LW");
			if(LW_TOURNAMENT==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_LW_TOURNAMENT")==0)//LW Tourn
			{
				Social.ReportProgress("ACHIEVEMENT_ID_LW_TOURNAMENT", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_LW_TOURNAMENT",1);
					}
				});
			}
			int MW_TOURNAMENT = ObscuredPrefs.GetInt ("Complete_Tournamnet_MW");
			if(MW_TOURNAMENT==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_MW_TOURNAMENT")==0)//MW Tourn
			{
				Social.ReportProgress("ACHIEVEMENT_ID_MW_TOURNAMENT", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_MW_TOURNAMENT",1);
					}
				});
			}
			int HW_TOURNAMENT = ObscuredPrefs.GetInt ("Complete_Tournamnet_HW");
			if(HW_TOURNAMENT==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_HW_TOURNAMENT")==0)//HW Tourn
			{
				Social.ReportProgress("ACHIEVEMENT_ID_HW_TOURNAMENT", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_HW_TOURNAMENT",1);
					}
				});
			}
			int RUMBLE_TOURNAMENT = ObscuredPrefs.GetInt ("Complete_Tournamnet_Rumble");
			if(RUMBLE_TOURNAMENT==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_RUMBLE_TOURNAMENT")==0)//Rumble Tourn
			{
				Social.ReportProgress("ACHIEVEMENT_ID_RUMBLE_TOURNAMENT", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_RUMBLE_TOURNAMENT",1);
					}
				});
			}
			int LW_CHALLENGE = ObscuredPrefs.GetInt ("Complete_LW_Challenge");
			if(LW_CHALLENGE==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_LW_CHALLENGE")==0)//LW Challenge
			{
				Social.ReportProgress("ACHIEVEMENT_ID_LW_CHALLENGE", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_LW_CHALLENGE",1);
					}
				});
			}
			int MW_CHALLENGE = ObscuredPrefs.GetInt ("Complete_MW_Challenge");
			if(MW_CHALLENGE==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_MW_CHALLENGE")==0)//MW Challenge
			{
				Social.ReportProgress("ACHIEVEMENT_ID_MW_CHALLENGE", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_MW_CHALLENGE",1);
					}
				});
			}
			int HW_CHALLENGE = ObscuredPrefs.GetInt ("Complete_HW_Challenge");
			if(HW_CHALLENGE==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_HW_CHALLENGE")==0)//HW Challenge
			{
				Social.ReportProgress("ACHIEVEMENT_ID_HW_CHALLENGE", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_HW_CHALLENGE",1);
					}
				});
			}
			int Rumble_Challenge = ObscuredPrefs.GetInt ("Complete_Rumble_Challenge");
			if(Rumble_Challenge==1 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_RUMBLE_CHALLENGE")==0)//Rumble Challenge
			{
				Social.ReportProgress("ACHIEVEMENT_ID_RUMBLE_CHALLENGE", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_RUMBLE_CHALLENGE",1);
					}
				});
			}
		
		//Multiplayer
		int MultiplayerWins = ObscuredPrefs.GetInt ("MultiplayerWins");
			// Win thresholds are checked independently, so 30 wins sends both the 10 and 25
			// achievements in one pass.
			if(MultiplayerWins>=10 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_WINS_10")==0)
			{
				Social.ReportProgress("ACHIEVEMENT_ID_WINS_10", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_WINS_10",1);
					}
				});
			}
			if(MultiplayerWins>=25 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_WINS_25")==0)
			{
				Social.ReportProgress("ACHIEVEMENT_ID_WINS_25", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_WINS_25",1);
					}
				});
			}
			if(MultiplayerWins>=50 && ObscuredPrefs.GetInt("ACHIEVEMENT_ID_WINS_50")==0)
			{
				Social.ReportProgress("ACHIEVEMENT_ID_WINS_50", 100, (bool success) => 
				           {
					if(success)
					{
						ObscuredPrefs.SetInt("ACHIEVEMENT_ID_WINS_50",1);
					}
				});
			}
		}
	}
	/// <summary>
	/// On success, shows the platform's profile image and sets once, which stops
	/// Get_Other_Player_Image from fetching. On failure, re-activates the platform, clears once and
	/// hides the image by making it fully transparent.
	/// </summary>
	void TryLogin()
	{
		Social.localUser.Authenticate ((bool success) => {
			if (success == true) {
				Texture2D myImage = Social.localUser.image;
				// The sprite covers the whole texture with a centered pivot.
				G_Play_Image.sprite = Sprite.Create(myImage,new Rect (0,0,myImage.width,myImage.height),new Vector2(0.5f,0.5f));
				G_Play_Image.gameObject.SetActive(true);
				G_Play_Image.color=Color.white;
				LoggedIN=true;
				once=true;
				if(LoadLeveGO)
				{
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
				}
				Authenticate();
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Activate ();
				once=false;
				G_Play_Image.color=new Color(1,1,1,0);
			}
		});
		
	}
	public void SignOut () {
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}
	public void SignInt()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	/// <summary>
	/// Counts seconds since updates began; Update polls authentication only while this is under
	/// 1.5.
	/// </summary>
	float TimerF=0;
	public bool LoggedIN=false;
	bool once=false;
	string Avatar_URL;
	// Update is called once per frame
	void Update () {
		TimerF+=Time.deltaTime;

		if(TimerF<1.5f)
		{
			// While authenticated, LoggedIN and Connected_Bool are set on every frame of the
			// window. The profile upload below happens once, guarded by UpdatePicOnce, and only if
			// no image has been applied yet.
			if(GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated == true)
			{
				LoggedIN=true;
				if(LoadLeveGO)
				{
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
				}
				if(once==false && UpdatePicOnce==false)
				{
					string Avatar_URL = GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
					// An empty or null URL leaves UpdatePicOnce false, so the next frame inside
					// the window tries again.
					if(Avatar_URL!=string.Empty && Avatar_URL!=null)
					{
						UpdatePicOnce=true;
						ES2.Save<string>(Avatar_URL,"My_Multiplayer_Fighter.txt?tag=AvatarURL");
						// The country code comes from the Android default Locale through JNI, so
						// this line needs an Android runtime.
						ES2.Save<string>(new AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault").Call<string>("getCountry"),"My_Multiplayer_Fighter.txt?tag=CountryCode");
						string PlayerName = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName ();
						// The display name is saved under both the GooglePlayName and Surname
						// tags.
						if(PlayerName!=string.Empty)
						{
							ES2.Save<string>(PlayerName,"My_Multiplayer_Fighter.txt?tag=GooglePlayName");
							ES2.Save<string>(PlayerName,"My_Multiplayer_Fighter.txt?tag=Surname");
						}
						
						// The URL is handed to UploadDBMultiplayer before SyncWithServer so the
						// sync includes it.
						GetComponent<UploadDBMultiplayer>().GooglePlayAvatarURL=Avatar_URL;
						GetComponent<UploadDBMultiplayer>().SyncWithServer();
						StartCoroutine(Get_Other_Player_Image(Avatar_URL));
					}
				}
			}
		}

	}
	Texture2D MyAvatar;
	/// <summary>
	/// Fetches the URL and applies it to G_Play_Image, but only if once is still false. Once is set
	/// after the first attempt whether or not it succeeded, so the loop makes a single request. On
	/// success the URL is cached in ObscuredPrefs for the next Start.
	/// </summary>
	IEnumerator Get_Other_Player_Image(string Avatar_URL)
	{
		if(once==false)
		{
			while(once==false)
			{
				if(once==false)
				{
					WWW www = new WWW (Avatar_URL); 
					
					yield return www;
					if(www.error == null)
					{
						MyAvatar=www.texture;
						G_Play_Image.sprite = Sprite.Create(MyAvatar,new Rect (0,0,MyAvatar.width,MyAvatar.height),new Vector2(0.5f,0.5f));
						
						G_Play_Image.gameObject.SetActive(true);
						G_Play_Image.color=Color.white;
						ObscuredPrefs.SetString("MyUrl",Avatar_URL);
						if(LoadLeveGO)
						{
							LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
						}
					}
					once=true;
				}
			}
		}
	}
	/// <summary>
	/// Runs the achievement check first, then opens the achievements UI only when signed in.
	/// </summary>
	public void ShowAchivements()
	{
		CheckAllAchievments ();
		if(LoggedIN==true)
		{
			Social.ShowAchievementsUI();
		}
	}
	bool ShowLeaderBordBool=false;
	/// <summary>
	/// Submits three scores from ObscuredPrefs before showing the leaderboard UI: total wins, a
	/// points score, and 25 points per win. The last two are scaled by Difficulty divided by
	/// vsAmount.
	/// </summary>
	public void ShowLeaderBoard()
	{
		Social.ReportScore(ObscuredPrefs.GetInt("MultiplayerWins"), "LEADERBOARD_ID_TOTAL_WINS", (bool success) => 
		                   {//total wins leader board
				});


		int w = ObscuredPrefs.GetInt("MultiplayerWins");
		int l = ObscuredPrefs.GetInt("MultiplayerLooses");

		float TotalGames = w+l;

		float Percent = (float)w/TotalGames*100;



		// The cast applies to Percent only, so the fraction is truncated before the integer
		// multiply and divide. For example, 30 wins and 10 losses give Percent 75, so Points is
		// 75*30/2 = 1125.
		int Points = (int)Percent * w/2;
		int Difficulty = ObscuredPrefs.GetInt("MultiplayerEvent_diffuculty");
		// A stored 0 is replaced by 1, so the ratio below neither divides by zero nor collapses to
		// 0.
		if(Difficulty==0)
		{
			Difficulty=1;
		}
		int vsAmount = ObscuredPrefs.GetInt("MultiplayerEvent_Started");
		if(vsAmount==0)
		{
			vsAmount=1;
		}
		// Example: difficulty 2 with 4 events started gives 0.5, turning 1125 points into 562 and
		// 30 wins into 750 and then 375 fight points.
		float DiffMulti = (float)Difficulty/vsAmount;
		Points=(int)(Points*DiffMulti);

		Social.ReportScore(Points, "LEADERBOARD_ID_POINTS", (bool success) => 
		                   {
		});


		int Fight25Points = ObscuredPrefs.GetInt("MultiplayerWins");
		Fight25Points= Fight25Points*25;
		Fight25Points=(int)(Fight25Points*DiffMulti);
		Social.ReportScore(Fight25Points, "LEADERBOARD_ID_FIGHT_POINTS", (bool success) => 
		                   {
		});
		Social.ShowLeaderboardUI ();

	}
	public void Authenticate()
	{

	}
	/// <summary>
	/// Retries Login2 after half a second.
	/// </summary>
	IEnumerator DleayLoginAgain()
	{
		yield return new WaitForSeconds(0.5f);
		Login2();
	}
	/// <summary>
	/// If the platform already reports authentication, this only marks the player signed in.
	/// Otherwise it activates and authenticates, then on success stores the user id on
	/// UploadDBMultiplayer and shows the profile image, or on failure hides the image. Unlike
	/// TryLogin, it never touches once.
	/// </summary>
	public void Login2()
	{
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ()) {
			
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate ((bool success) => {
				if (success == true) {
					GetComponent<UploadDBMultiplayer>().GooglePlayID = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
					Texture2D myImage = Social.localUser.image;
					// Only the sprite assignment is guarded; the image object is still shown and
					// made opaque when no texture is returned.
					if(myImage!=null)
					G_Play_Image.sprite = Sprite.Create(myImage,new Rect (0,0,myImage.width,myImage.height),new Vector2(0.5f,0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color=Color.white;
					LoggedIN=true;
					if(LoadLeveGO)
					{
						LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
					}
				}
				else
				{
					G_Play_Image.color=new Color(1,1,1,0);
				}
			});
		} else {
			LoggedIN=true;
			if(LoadLeveGO)
			{
				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
			}
		}
	}
}
