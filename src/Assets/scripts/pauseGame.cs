/*
 * Pauses and resumes the game by setting Time.timeScale to 0 or 1; while it is 0, scaled-time
 * waits such as WaitForSeconds do not advance.
 */
using UnityEngine;

public class pauseGame : MonoBehaviour {
	
public void PauseGame ()
	{
		Time.timeScale = 0;
	}

	public void ReturnGame ()
	{
		Time.timeScale = 1;
	}
	
}
