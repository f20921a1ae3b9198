/*
 * Undoes the pause menu: restores time scale 1, the GameController physics step and the saved
 * volume, shows the driving controls and HUD, and hides the pause menu and odometer objects. The
 * three branches differ only in their Everyplay call: none when GameController.recordingDisable is
 * above 0, resume when a recording is paused, and start otherwise.
 */
using UnityEngine;

public class Resume : MonoBehaviour 
{
	public GameObject bl;
	public GameObject br;
	public GameObject panelRotate;
	public GameObject gameHud;
	public GameObject gameIcons;
	public GameObject pauseMenu;
	public GameObject[] odometer;
	public void ResumeGame()
	{
		if(GameController.recordingDisable > 0)
		{

			Time.timeScale = 1f;
			Time.fixedDeltaTime = GameController.timeStep;
			// Volume comes from the volumelevel preference; if that key was never saved, GetFloat
			// returns 0 and audio stays muted.
			AudioListener.volume = PlayerPrefs.GetFloat("volumelevel");
			
			bl.SetActive(true);
			br.SetActive(true);
			panelRotate.SetActive(true);
			gameHud.SetActive(true);
			gameIcons.SetActive(true);
			pauseMenu.SetActive(false);
			
			for(int i = 0; i < odometer.Length; i++)
			{
				odometer[i].SetActive(false);
			}
		}
		else if(Everyplay.IsPaused() == true)
		{
			Everyplay.ResumeRecording();
			Time.timeScale = 1f;
			Time.fixedDeltaTime = GameController.timeStep;
			AudioListener.volume = PlayerPrefs.GetFloat("volumelevel");
			
			bl.SetActive(true);
			br.SetActive(true);
			panelRotate.SetActive(true);
			gameHud.SetActive(true);
			gameIcons.SetActive(true);
			pauseMenu.SetActive(false);
			
			for(int i = 0; i < odometer.Length; i++)
			{
				odometer[i].SetActive(false);
			}
		}
		else
		{
			Everyplay.StartRecording();
			Time.timeScale = 1f;
			Time.fixedDeltaTime = GameController.timeStep;
			AudioListener.volume = PlayerPrefs.GetFloat("volumelevel");
			
			bl.SetActive(true);
			br.SetActive(true);
			panelRotate.SetActive(true);
			gameHud.SetActive(true);
			gameIcons.SetActive(true);
			pauseMenu.SetActive(false);
			
			for(int i = 0; i < odometer.Length; i++)
			{
				odometer[i].SetActive(false);
			}
		}


	}
}
