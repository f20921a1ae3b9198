/*
 * Button handler: sets the static recordingDisable to 1, then shows the loading and start-game
 * objects.
 */
using UnityEngine;

public class DisableRecording : MonoBehaviour {

	public GameObject loading;
	public GameObject startGame;
	
	public void RecordingDisable()
	{
		GameController.recordingDisable = 1;
		
		loading.SetActive(true);
		startGame.SetActive(true);
	}
}
