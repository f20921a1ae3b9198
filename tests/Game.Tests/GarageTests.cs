/*
 * Checks garage and menu scripts against PlayerPrefs and the stub cloud save. It covers
 * first-launch defaults; browsing, buying and colouring cars; the garage camera's viewport for
 * each screen shape; the track choice; and the test track, clock and lights that a race starts
 * with.
 */
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GarageTests : Launch
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsOnceAndKeepsThePhysicsStep()
	{
		// The physics step set first is kept as timeStep. Defaults are written only when absent,
		// so the second GameController leaves 0.3 in place.
		Time.fixedDeltaTime = 0.01f;
		Add<GameController>();
		Assert.Equal(1f, PlayerPrefs.GetFloat("volumelevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("graphics"));
		Assert.Equal(0.01f, GameController.timeStep);

		PlayerPrefs.SetFloat("volumelevel", 0.3f);
		Add<GameController>();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("volumelevel"));
	}

	[Fact]
	public void BrowsingWrapsAndShowsNameColourAndButtons()
	{
		// 1gc holds car 1's green channel, as 0rc below holds car 0's red, so the Roadster shows
		// (1, 0.5, 1).
		PlayerPrefs.SetFloat("1gc", 0.5f);
		carselector garage = new Scene().carSelector;
		// With no points yet, unlike in the buying test, car 1's price shows and its buy button
		// stays hidden.
		garage.NextCar();
		Assert.Equal("Roadster", Text(garage.carName));
		Assert.Equal(new Color(1, 0.5f, 1), garage.colorPanel.GetComponent<colorselect>().cars[1].material.GetColor("_Color"));
		Assert.Equal("5000", Text(garage.priceValue));
		Assert.True(garage.priceGO.activeSelf);
		Assert.False(garage.buyButton.activeSelf);

		// This wraps to car 0, the Coupe, which is owned from the start, so the customize button
		// replaces the price.
		garage.NextCar();
		Assert.Equal("Coupe", Text(garage.carName));
		Assert.True(garage.customizeButton.activeSelf);
		Assert.False(garage.priceGO.activeSelf);

		garage.PrevCar();
		Assert.Equal("Roadster", Text(garage.carName));
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
	}

	[Fact]
	public void BuyingPaysOwnsSelectsSavesToTheCloudAndRacesTheCar()
	{
		Scene scene = new Scene();
		// One frame with p held gives 10000 points, shown as seven zero-padded digits.
		Input.keys.Add("p");
		Engine.Frame(0.02f);
		Assert.Equal("0010000", scene.points.text);
		scene.carSelector.NextCar();
		Assert.True(scene.carSelector.buyButton.activeSelf);

		scene.carSelector.BuyCar();
		Engine.Frame(0.02f);
		Assert.Equal("0005000", scene.points.text);
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar1status"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedcar"));
		Assert.True(scene.carSelector.customizeButton.activeSelf);
		// The save is read back from the stub's gamesave slot as UTF-8 JSON.
		GameSaveStruct save = JsonUtility.FromJson<GameSaveStruct>(Encoding.UTF8.GetString(PlayGamesPlatform.Instance.SavedGame.saves["gamesave"]));
		Assert.Equal(5000, save.highwayracer_record);
		Assert.Equal(new[] { 0, 1 }, save.cars);
		Assert.Equal(1, save.selectedcar);

		// With no lanes, no traffic spawns; RecordingDisable on the start button begins the race,
		// and Run then drives it.
		scene.traffic.lanes = new CreateTraffic.Lanes[0];
		scene.startButton.SendMessage("RecordingDisable");
		Run(2);
		Assert.True(scene.cars[1].transform.position.z > 5 && scene.driverCameras[1].gameObject.activeSelf);
		Assert.True(float.Parse(scene.distanceLabel.text) > 5);
		Assert.False(scene.cars[0].activeSelf);
	}

	[Fact]
	public void ColourSliderSavesItsChannelAndRecoloursTheSelectedCar()
	{
		Scene scene = new Scene();
		scene.carSelector.ChangeColor();
		UISlider slider = scene.redSlider.GetComponent<UISlider>();
		Assert.Equal(1f, slider.value);

		slider.value = 0.25f;
		// onValueChange is called by hand after setting value; it saves 0rc and recolours car 0.
		scene.redSlider.onValueChange();
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("0rc"));
		Assert.Equal(new Color(0.25f, 1, 1), scene.colorSelect.cars[0].material.GetColor("_Color"));
	}

	[Fact]
	public void GarageCameraViewportFollowsTheAspect()
	{
		Camera ui = Add<Camera>();
		Camera garage = Add<Camera>();
		CameraPosition position = Add<CameraPosition>();
		position.uICamera = ui;
		position.GarageCamera = garage;
		position.ViewportRectY = 0.3f;
		position.ViewportRectHeight = 0.6f;
		gotocolor toColor = Add<gotocolor>();
		toColor.uICamera = ui;
		toColor.garageCamera = garage;
		toColor.ViewportRectXiPhone5 = 0.05f;
		toColor.ViewportRectXiPhone3 = 0.025f;
		toColor.ViewportRectXiPad = -0.01f;
		toColor.ViewportRectY = 0.3f;
		toColor.ViewportRectHeight = 0.6f;
		fromcolor fromColor = Add<fromcolor>();
		fromColor.garageCamera = garage;

		// 16:9, 3:2 and 4:3 screens take x from the ViewportRectXiPhone5, ViewportRectXiPhone3 and
		// ViewportRectXiPad values in that order; at 5:4 no script touches the rect.
		int[] widths = { 1280, 960, 1024, 1280 };
		int[] heights = { 720, 640, 768, 1024 };
		float[] xs = { 0.05f, 0.025f, -0.01f, 0.5f };
		for (int i = 0; i < 4; i++)
		{
			Rect before = new Rect(0.5f, 0.5f, 1, 1);
			bool set = i < 3;
			Screen.width = widths[i];
			Screen.height = heights[i];
			garage.rect = before;
			// needupdate is raised each round so that CameraPosition applies the viewport again on
			// that frame.
			position.needupdate = true;
			Engine.Frame(0.02f);
			Assert.Equal(set ? new Rect(xs[i], 0.3f, 1, 0.6f) : before, garage.rect);
			toColor.gameObject.SendMessage("OnClick");
			Assert.Equal(set ? new Rect(xs[i], 0.3f, 1, 0.6f) : before, garage.rect);
			fromColor.gameObject.SendMessage("OnClick");
			// fromcolor lifts y by 0.015, from 0.3 to 0.315, and keeps x and height.
			Assert.Equal(set ? new Rect(xs[i], 0.315f, 1, 0.6f) : before, garage.rect);
		}
	}

	[Fact]
	public void TrackChoiceWrapsSwitchesObjectsAndSaves()
	{
		tracks choice = new Scene().tracks;
		Assert.True(choice.track[0].trackGO.activeSelf);
		Assert.False(choice.track[1].trackGO.activeSelf);

		choice.NextTrack();
		Assert.True(choice.track[1].trackGO.activeSelf);
		Assert.False(choice.track[0].trackGO.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("track"));
		choice.NextTrack();
		Assert.Equal(0, PlayerPrefs.GetInt("track"));
		choice.PrevTrack();
		Assert.Equal(1, PlayerPrefs.GetInt("track"));
		Assert.True(choice.track[1].trackGO.activeSelf);
	}

	[Theory]
	[InlineData(0, "A(Clone)", 450, 0f)]
	[InlineData(1, "B(Clone)", 0, 1.5f)]
	public void TestTrackBuildsItsTrackAndRunsTheClockByDayOrNight(int choice, string track, float clock, float headlight)
	{
		// One value picks both track and night: 0 gives track A by day, clock 450 and headlights
		// 0; 1 gives track B at night, clock 0, headlights 1.5 and brake lights in night mode.
		PlayerPrefs.SetInt("testtracknumber", choice);
		PlayerPrefs.SetInt("testtracknight", choice);
		Scene scene = new Scene();
		createtesttrack testTrack = Add<createtesttrack>(scene.startGame);
		testTrack.trackA = Engine.Prefab("A");
		testTrack.trackB = Engine.Prefab("B");
		scene.startButton.SendMessage("RecordingDisable");
		Engine.Frame(0.02f);

		Assert.NotNull(GameObject.Find(track));
		Assert.Equal(clock, scene.gameTime._timeOfDay, 0);
		Assert.Equal(headlight, scene.cars[0].GetComponent<PlayerLight>().highlight.GetComponent<Light>().intensity);
		Assert.Equal(choice == 1, scene.cars[0].GetComponent<BrakeLights>().nightlight);
	}
}
