/*
 * Opens a mail draft whose subject carries the Android device's secure ID, so the message
 * identifies the device.
 */
using UnityEngine;

public class E_Mail : MonoBehaviour {
		
	public void SendEmail()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass secureSettings = new AndroidJavaClass("android.provider.Settings$Secure");

		string deviceUDID = secureSettings.CallStatic<string>("getString", contentResolver, "android_id");

		string email = "support@gamestudio.example";
		string subject = MyEscapeURL("Support: MMA   MY GAME_ID: "+ deviceUDID); 
		string body = MyEscapeURL("Hey Game Studio Team");
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	
	/// <summary>
	/// EscapeURL encodes spaces as '+', which mail clients show literally, so they are turned into
	/// %20.
	/// </summary>
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
