/*
 * Button handler: sets the static recordingDisable to 0, then shows the loading and start-game
 * objects.
 */
using UnityEngine;

public class EnableRecording : MonoBehaviour {

	public GameObject loading;
	public GameObject startGame;
	
	public void RecordingEnable()
	{
		GameController.recordingDisable = 0;
		
		loading.SetActive(true);
		startGame.SetActive(true);
	}
}
