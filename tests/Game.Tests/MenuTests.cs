/*
 * Drives the menu, pause, restart, reward, settings, cloud-save, installed-app and click scripts
 * through the test engine and checks what they leave in Unity statics, PlayerPrefs and the plug-in
 * fakes. Each test builds only the objects its script reads, wires the fields by hand, then calls
 * the handler or runs frames and asserts. The Launch constructor clears the shared statics before
 * every test, and the assembly attribute keeps tests from running in parallel, since timeScale,
 * volume and recording state are global.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Launch
{
	/// <summary>
	/// The cases cover recordingDisable 1 with a recording running, and 0 with and without one.
	/// After resume a recording is on in every case, and it stays paused only when recordingDisable
	/// is 1.
	/// </summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, true)]
	[InlineData(0, false)]
	public void PauseFreezesAndResumeRestoresInEachRecordingBranch(int recordingDisable, bool recording)
	{
		Time.fixedDeltaTime = 0.01f;
		Add<GameController>();
		GameController.recordingDisable = recordingDisable;
		if (recording)
			Everyplay.StartRecording();
		// Entries 0 to 4 start active and go into the HUD fields, and 5 and 6 start hidden as the
		// pause menu and odometer. Pausing must flip every entry, and resuming must flip them
		// back.
		GameObject[] ui = { new GameObject(), new GameObject(), new GameObject(), new GameObject(), new GameObject(), Off(), Off() };
		Pause pause = Add<Pause>();
		pause.bl = ui[0];
		pause.br = ui[1];
		pause.panelRotate = ui[2];
		pause.gameHud = ui[3];
		pause.gameIcons = ui[4];
		pause.pause = ui[5];
		pause.odometer = new[] { ui[6] };
		Resume resume = Add<Resume>();
		resume.bl = ui[0];
		resume.br = ui[1];
		resume.panelRotate = ui[2];
		resume.gameHud = ui[3];
		resume.gameIcons = ui[4];
		resume.pauseMenu = ui[5];
		resume.odometer = new[] { ui[6] };

		pause.PauseGame();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(recording, Everyplay.IsPaused());
		Assert.Equal(new[] { false, false, false, false, false, true, true }, Array.ConvertAll(ui, o => o.activeSelf));

		// The fixed step is changed while paused, so the next assertion shows that resume sets it
		// back to 0.01 rather than keeping whatever value it finds.
		Time.fixedDeltaTime = 0.5f;
		resume.ResumeGame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.01f, Time.fixedDeltaTime);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(new[] { true, true, true, true, true, false, false }, Array.ConvertAll(ui, o => o.activeSelf));
		Assert.True(Everyplay.recording);
		Assert.Equal(recordingDisable == 1, Everyplay.IsPaused());
	}

	[Fact]
	public void RestartAfterGameOverShowsALoadedInterstitialAndTheReloadedSceneRacesQuitQuitsRateOpensTheStore()
	{
		Scene scene = Race(false);
		PlayerPrefs.SetFloat("volumelevel", 0.6f);
		// A life count of "0" plus one frame ends the race before restart is pressed.
		scene.lifeLabel.text = "0";
		Engine.Frame(0.02f);
		Appodeal.Load(Appodeal.INTERSTITIAL);
		Everyplay.StartRecording();
		Restart restart = Add<Restart>();
		restart.record = Off();
		restart.loading = Off();
		restart.RestartGame();
		Assert.False(Everyplay.recording);
		Assert.Equal(1, GameController.restartStatus);
		Assert.True(restart.record.activeSelf && restart.loading.activeSelf);
		Assert.Equal(new[] { Appodeal.INTERSTITIAL }, Appodeal.shown);
		Assert.Equal(0, SceneManager.loadedScene);
		// A second RestartGame call adds no further show, so only the one loaded interstitial
		// appears.
		restart.RestartGame();
		Assert.Single(Appodeal.shown);

		// Scene 0 loads as the engine loads it: the old objects go, time and sound stay as they are.
		foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null).ToArray())
			UnityEngine.Object.Destroy(go);
		scene = Race(false);
		Run(1);
		Assert.True(float.Parse(scene.distanceLabel.text) > 1);
		// After the reload the listener takes the stored volume level of 0.6 from PlayerPrefs.
		Assert.Equal(0.6f, AudioListener.volume);

		Add<Quit>().QuitGame();
		Assert.True(Application.quitCalled);
		RateUs rate = Add<RateUs>();
		rate.applicationLinkGooglePlay = "market://details?id=game";
		rate.Rate();
		Assert.Equal("market://details?id=game", Application.openedURL);
	}

	[Fact]
	public void RecordingChoiceSetsTheFlagAndShowsTheRace()
	{
		Scene scene = new Scene();
		scene.startButton.SendMessage("RecordingEnable");
		Assert.Equal(0, GameController.recordingDisable);
		Assert.True(scene.loading.activeSelf && scene.startGame.activeSelf);
		scene.startButton.SendMessage("RecordingDisable");
		Assert.Equal(1, GameController.recordingDisable);
	}

	[Fact]
	public void RewardedVideoCountsDownAsAClockThenShowsTheButtonAndPays()
	{
		PlayerPrefs.SetInt("highwayracer_record", 100);
		Appodeal.Load(Appodeal.REWARDED_VIDEO);
		GameObject menu = Off("Menu");
		RewardedAvailable rewarded = menu.AddComponent<RewardedAvailable>();
		rewarded.button = Off();
		rewarded.time = Off();
		rewarded.timeLable = Add<UILabel>().gameObject;
		menu.AddComponent<CountdownStatic>();
		menu.SetActive(true);
		Assert.True(rewarded.button.activeSelf);
		Engine.Frame(0.02f);

		// A finished video raises the record from 100 to 2101, hides the button and shows the
		// clock.
		Appodeal.rewardedVideoListener.onRewardedVideoFinished(0, "points");
		Assert.Equal(2101, PlayerPrefs.GetInt("highwayracer_record"));
		Assert.True(FlatOdometer.needUpdatePoints);
		Assert.False(rewarded.button.activeSelf);
		Assert.True(rewarded.time.activeSelf);
		// The clock keeps counting with timeScale at 0, so it does not run on scaled time. 60 s
		// minus 15.5 s leaves 44.5, shown as "00:44", and the saved countdown lies between 44 and
		// 45.
		Time.timeScale = 0;
		Engine.Frame(0.02f);
		Assert.Equal("01:00", Text(rewarded.timeLable));
		Run(15.5f);
		Assert.Equal("00:44", Text(rewarded.timeLable));
		Assert.InRange(PlayerPrefs.GetFloat("countdown"), 44, 45);
		// Another 45.1 s takes the clock past zero, which brings the button back and hides the
		// clock.
		Run(45.1f);
		Assert.True(rewarded.button.activeSelf);
		Assert.False(rewarded.time.activeSelf);

		// A second reward adds its 500 to 2101 and resets the countdown to 60.
		Appodeal.rewardedVideoListener.onRewardedVideoFinished(500, "points");
		Assert.Equal(2601, PlayerPrefs.GetInt("highwayracer_record"));
		Assert.Equal(60, CountdownStatic.countdown);
	}

	[Fact]
	public void SettingsSaveTheVolumeDropObjectsByGraphicsLevelAndSlowTime()
	{
		PlayerPrefs.SetFloat("volumelevel", 0.4f);
		GameObject menu = Off();
		VolumeController volume = Add<VolumeController>(menu);
		volume.volumeSlider = Add<UISlider>();
		menu.SetActive(true);
		Assert.Equal(0.4f, volume.volumeSlider.value);
		volume.volumeSlider.value = 0.7f;
		volume.ChangeVolume();
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("volumelevel"));

		// At graphics level 1 only destroyOnMiddle counts. "Low" and "High" survive even though
		// they have other flags set, and "Middle", the only object with destroyOnMiddle, is
		// removed in the next frame.
		PlayerPrefs.SetInt("graphics", 1);
		string[] levels = { "Low", "Middle", "High" };
		foreach (string level in levels)
		{
			graphics_level_enable detail = Scene.Add<graphics_level_enable>(level, null);
			detail.destroyOnLow = level == "Low" || level == "Middle";
			detail.destroyOnMiddle = level == "Middle";
			detail.destroyOnHigh = true;
		}
		Engine.Frame(0.02f);
		Assert.NotNull(GameObject.Find("Low"));
		Assert.Null(GameObject.Find("Middle"));
		Assert.NotNull(GameObject.Find("High"));

		// Enabling BulletTime slows time to 0.2, and disabling its object restores 1.
		BulletTime bulletTime = Add<BulletTime>();
		Assert.Equal(0.2f, Time.timeScale);
		bulletTime.gameObject.SetActive(false);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// With five failed commits the save still reports "succes" and the store holds the game. With
	/// six it reports "failed" and stores nothing, so a failed commit is retried up to five times.
	/// </summary>
	[Theory]
	[InlineData(5, "succes")]
	[InlineData(6, "failed")]
	public void CloudSaveRetriesAFailedCommitFiveTimes(int failures, string report)
	{
		SavedGameStore store = PlayGamesPlatform.Instance.SavedGame;
		store.failures = failures;
		string saved = null;
		SaveGooglePlay save = new SaveGooglePlay();
		save.onSaved += s => saved = s;
		store.OpenWithAutomaticConflictResolution("gamesave", DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, (status, game) => save.CommitSaveGame(new byte[] { 1 }, 12, game));
		Assert.Equal(report, saved);
		Assert.Equal(report == "succes", store.saves.ContainsKey("gamesave"));
	}

	[Fact]
	public void InstalledAppIsAnsweredByTheDeviceAndOnlyItsDayStores()
	{
		AndroidJavaObject.installedPackages.Add("com.example.other");
		CheckAplication check = Add<CheckAplication>();
		Assert.True(check.IsAppInstalled("com.example.other"));
		Assert.False(check.IsAppInstalled("com.example.none"));

		check.bundleIDs = new[] { "com.example.other" };
		check.keyPrefs = "otherapp";
		Engine.Frame(0.02f);
		// The key is written as 1 only on the single day and month checked here. On any other day
		// it stays unset and reads back as the -1 default.
		Assert.Equal(DateTime.Now.Day == 24 && DateTime.Now.Month == 3 ? 1 : -1, PlayerPrefs.GetInt("otherapp", -1));
	}

	[Fact]
	public void ClickActivationSwitchesItsListsByTheirFlags()
	{
		Race();
		NGUI_OnClick_Activate click = Add<NGUI_OnClick_Activate>();
		click.activate = new[] { Off() };
		click.deactivate = new[] { new GameObject() };
		// With activateOn set and deactivateOn still false, a click turns on the activate list and
		// leaves the deactivate list alone. Setting deactivateOn lets the next click turn that
		// list off.
		click.activateOn = true;
		Engine.Frame(0.02f);
		click.gameObject.SendMessage("OnClick");
		Assert.True(click.activate[0].activeSelf);
		Assert.True(click.deactivate[0].activeSelf);
		click.deactivateOn = true;
		click.gameObject.SendMessage("OnClick");
		Assert.False(click.deactivate[0].activeSelf);
	}
}
