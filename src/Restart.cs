/*
 * Stops the Everyplay recording, flags a restart in GameController, shows the loading UI and an
 * interstitial ad, then reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour 
{
	public GameObject record;
	public GameObject loading;
	public GameObject ifRestart;
	public void RestartGame()
	{
		Everyplay.StopRecording();
		GameController.restartStatus = 1;
		record.SetActive(true);
		loading.SetActive(true);
		InterstitialShow.obj.ShowAd();
		SceneManager.LoadScene(0);
	}
}
