using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a launch: an empty engine, fresh plug-ins and the game's statics as at start.
/// </summary>
public abstract class Launch
{
	protected Launch()
	{
		Engine.Reset();
		Everyplay.StopRecording();
		Appodeal.loaded.Clear();
		Appodeal.shown.Clear();
		PlayGamesPlatform.Instance.SavedGame = new SavedGameStore();
		AndroidJavaObject.installedPackages.Clear();
		selectedgamecar.distanceGlobal = 0;
		GameTime.timeOfDay = 0;
		GameController.recordingDisable = 0;
		GameController.restartStatus = 0;
		CountdownStatic.countdown = 0;
		RotateCamera.existTouch = false;
	}

	/// <summary>
	/// The example's scene, its race started by the start button and one frame run.
	/// </summary>
	protected static Scene Race(bool traffic = true)
	{
		Scene scene = new Scene();
		if (!traffic)
			scene.traffic.lanes = new CreateTraffic.Lanes[0];
		scene.startButton.SendMessage("RecordingDisable");
		Engine.Frame(0.02f);
		return scene;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < seconds * 50; i++)
			Engine.Frame(0.02f);
	}

	protected static T Add<T>(GameObject parent = null) where T : Component
	{
		return Scene.Add<T>(typeof(T).Name, parent);
	}

	protected static GameObject Off(string name = "Off")
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static string Text(GameObject label)
	{
		return label.GetComponent<UILabel>().text;
	}
}
