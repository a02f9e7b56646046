/*
 * Quits the application or reloads the game scene by name.
 */
using UnityEngine;

public class EXITgame : MonoBehaviour {

	public void ExitGame()
	{
		
		Application.Quit();
	}

	public void RestartLevel()
	{
		Application.LoadLevel("MMA_GameScene");
	}
}
