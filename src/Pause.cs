/*
 * Pauses play: pauses the Everyplay recording, stops game time, mutes audio, hides the driving
 * controls and HUD, and shows the pause menu and odometer objects.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public GameObject bl;
	public GameObject br;
	public GameObject panelRotate;
	public GameObject gameHud;
	public GameObject gameIcons;
	public GameObject pause;
	public GameObject[] odometer;
	public void PauseGame()
	{
		Everyplay.PauseRecording();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		
		bl.SetActive(false);
		br.SetActive(false);
		panelRotate.SetActive(false);
		gameHud.SetActive(false);
		gameIcons.SetActive(false);
		pause.SetActive(true);

		for(int i = 0; i < odometer.Length; i++)
		{
			odometer[i].SetActive(true);
		}
	}
}
