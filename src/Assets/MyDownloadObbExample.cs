/*
 * Draws a full-screen background with the status of the Android main expansion (OBB) file through
 * IMGUI. It starts FetchOBB once while the file is missing and loads MovieScene as soon as the
 * file is found.
 */
using System.Collections;
using UnityEngine;

public class MyDownloadObbExample : MonoBehaviour
{
	private string expPath;
	private string logtxt;
	private bool alreadyLogged;
	private bool downloadStarted;

	public Texture2D background;

	private bool StartDownloadOnce;

	private void log(string t)
	{
		logtxt += t + "\n";
		print("MYLOG " + t);
	}

	private void OnGUI()
	{
		GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), background, ScaleMode.StretchToFill );

		if(!GooglePlayDownloader.RunningOnAndroid())
		{
			GUI.Label(new Rect(10, 10, Screen.width-10, 20), "Use GooglePlayDownloader only on Android device!");
			return;
		}

		expPath = GooglePlayDownloader.GetExpansionFilePath();
		if(expPath == null)
		{
			GUI.Label(new Rect(10, 10, Screen.width-10, 20), "External storage is not available!");
		}
		else
		{
			string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		    // Shows the main OBB path relative to the expansion folder.
		    GUI.Label(new Rect(10, 10, Screen.width-10, 20), "Main = ..."+(mainPath == null ? " NOT AVAILABLE" : mainPath.Substring(expPath.Length)));
			// OnGUI runs repeatedly, so alreadyLogged limits the scene load to the first GUI pass
			// that finds the file.
			if ((mainPath != null) && !this.alreadyLogged)
			{
				StartNewScene ();

				this.alreadyLogged = true;
			}

			// StartDownloadOnce keeps FetchOBB from being called again on later GUI passes while
			// the file is still absent.
			if (mainPath == null && !StartDownloadOnce) {
				GUI.Label(new Rect(20, 20, Screen.width-10, 30), "XXX = ..."+(mainPath == null ? " NOT AVAILABLE" : mainPath.Substring(expPath.Length)));

				GooglePlayDownloader.FetchOBB();
				StartDownloadOnce = true;

			}
		}



	}

	void StartNewScene()
	{
				UnityEngine.SceneManagement.SceneManager.LoadScene ("MovieScene");
	}




	
	/// <summary>
	/// Polls every 0.5 s until the main OBB exists, then loads it once through the WWW cache with
	/// version 0; on an error it stops without changing scene.
	/// </summary>
	protected IEnumerator loadLevel() 
	{
	    string mainPath;
		do  {
			yield return new WaitForSeconds(0.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			log ("waiting mainPath " + mainPath);
		} while( mainPath == null );

		if( !this.downloadStarted )
		{
			this.downloadStarted = true;
			string uri = "file://" + mainPath;
			WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
			yield return www;

			if(www.error != null) 
			{
				yield break;
			}

			UnityEngine.SceneManagement.SceneManager.LoadScene ("MovieScene");
		}
		
	}
}
