/*
 * Gathers saved PlayerPrefs values into one object and turns it into UTF-8 JSON bytes. It then
 * asks the Play Games saved-game client to open "gamesave" and, only when that open reports
 * success, passes the bytes and the opened game to SaveGooglePlay. Awake sets the static obj, and
 * carSelector must be wired before StartSyncronize runs.
 */
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Saves the player's progress to the cloud: a GameSaveStruct filled from PlayerPrefs, as JSON,
/// committed to the saved game "gamesave" through SaveGooglePlay.
/// </summary>
public class SynchronizationManager : MonoBehaviour
{
	public static SynchronizationManager obj;

	public GameObject carSelector;

	void Awake ()
	{
		obj = this;
	}

	public void StartSyncronize ()
	{
		GameSaveStruct save = new GameSaveStruct();
		save.highwayracer_record = PlayerPrefs.GetInt("highwayracer_record");
		save.nitro = PlayerPrefs.GetInt("nitro");
		save.freeride = PlayerPrefs.GetInt("freeride");
		save.slowmotion = PlayerPrefs.GetInt("slowmotion");
		save.selectedcar = PlayerPrefs.GetInt("selectedcar");
		save.testtrack1 = PlayerPrefs.GetInt("testtrack1");
		save.testtrack2 = PlayerPrefs.GetInt("testtrack2");
		// With the scene's two menu cars this reads currentcar0status and currentcar1status; a
		// missing key gives 0.
		save.cars = new int[carSelector.GetComponent<carselector>().menuCars.Length];
		for (int i = 0; i < save.cars.Length; i++)
		{
			save.cars[i] = PlayerPrefs.GetInt("currentcar" + i + "status");
		}
		byte[] data = Encoding.UTF8.GetBytes(JsonUtility.ToJson(save));

		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("gamesave", DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, delegate(SavedGameRequestStatus status, ISavedGameMetadata game)
		{
			// On any other status nothing is committed.
			if (status == SavedGameRequestStatus.Success)
			{
				SaveGooglePlay saveGooglePlay = new SaveGooglePlay();
				saveGooglePlay.onSaved += Debug.Log;
				saveGooglePlay.CommitSaveGame(data, Time.time, game);
			}
		});
	}
}
