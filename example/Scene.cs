/*
 * Builds the whole game in one constructor. Two inactive roots, garage and startGame, receive
 * every object and component the scripts need, with their fields wired by hand. Only at the end is
 * the garage switched on, so no Awake or OnEnable runs on a half-wired object. Objects are made in
 * the order their references need: the player cars and driver cameras come before the car selector
 * that points at them, and the game clock comes before the cars' lights are given it. Make and Add
 * parent each new object, and the public fields are the handles Program reads.
 */
using UnityEngine;

/// <summary>
/// The game's one scene, built from its own classes and wired as the scene wires them: the garage,
/// active from the start, and the race (startGame), shown by the start button. Blank materials,
/// textures and clips stand for the art.
/// </summary>
public class Scene
{
	public GameObject garage;
	public GameController gameController;
	public carselector carSelector;
	public colorselect colorSelect;
	public rgbcarcolor redSlider;
	public tracks tracks;
	public UILabel points;
	public GameObject loading;
	public GameObject startButton;

	public GameObject startGame;
	public GameObject[] cars = new GameObject[2];
	public DriverCamera[] driverCameras = new DriverCamera[2];
	public selectedgamecar selectedGameCar;
	public UILabel distanceLabel;
	public CreateTraffic traffic;
	public GameTime gameTime;
	public Light streetLamp;
	public PlayerCrash playerCrash;
	public UILabel lifeLabel;
	public GameObject gameOverPanel;
	public UILabel finalPoints;

	public Scene()
	{
		// Both roots start inactive, so components added below wait for Awake and OnEnable until
		// they are switched on; startGame stays off here and is left for the start button to show.
		garage = new GameObject("Garage");
		garage.SetActive(false);
		startGame = new GameObject("StartGame");
		startGame.SetActive(false);

		gameController = Add<GameController>("GameController", garage);
		// One chase camera serves both cars; each car's DriverCamera gets it as carCameraScript.
		CarCameraScript backCamera = Add<CarCameraScript>("BackCamera", startGame);
		GameObject currentProps = Make("CurrentProps", startGame);
		// selectedgamecar must be added before CurrentProps on this object, since CurrentProps
		// reads its selectedCar on enable.
		selectedGameCar = currentProps.AddComponent<selectedgamecar>();
		currentProps.AddComponent<CurrentProps>();
		// The cars are built before the car selector because menuCars below takes cars[i] and
		// driverCameras[i], both filled by Car.
		for (int i = 0; i < cars.Length; i++)
			cars[i] = Car(i, currentProps, backCamera);

		colorSelect = Add<colorselect>("ColorPanel", garage);
		colorSelect.gameObject.SetActive(false);
		colorSelect.cars = new colorselect.MenuCars[2];
		carSelector = Add<carselector>("CarSelector", garage);
		carSelector.garage = Make("GarageRoom", garage);
		carSelector.colorPanel = colorSelect.gameObject;
		carSelector.buyButton = Make("Buy", garage);
		carSelector.selectButton = Make("Select", garage);
		carSelector.customizeButton = Make("Customize", garage);
		carSelector.carName = Add<UILabel>("CarName", garage).gameObject;
		carSelector.priceValue = Add<UILabel>("PriceValue", garage).gameObject;
		carSelector.priceGO = Make("Price", garage);
		carSelector.menuCars = new carselector.MenuCars[2];
		string[] names = { "Coupe", "Roadster" };
		for (int i = 0; i < 2; i++)
		{
			colorSelect.cars[i] = new colorselect.MenuCars { name = names[i], material = new Material() };
			// The cost is 5000 * i, so the Coupe costs 0 and the Roadster 5000; each menu car is a
			// child of GarageRoom.
			carSelector.menuCars[i] = new carselector.MenuCars { name = names[i], menuCar = Make(names[i], carSelector.garage), gameCar = cars[i], gameCarCamera = driverCameras[i].gameObject, cost = 5000 * i };
		}
		// The slider is a child of the colour panel, so it stays inactive while that panel is
		// hidden.
		redSlider = Add<rgbcarcolor>("Red", colorSelect.gameObject);
		redSlider.gameObject.AddComponent<UISlider>();
		redSlider.colorSelect = colorSelect.gameObject;

		tracks = Add<tracks>("Tracks", garage);
		tracks.track = new tracks.Tracks[2];
		GameObject[] trackGOs = { Make("Highway", startGame), Make("Desert", startGame) };
		for (int i = 0; i < 2; i++)
			tracks.track[i] = new tracks.Tracks { name = trackGOs[i].name, trackGO = trackGOs[i], active = new[] { trackGOs[i] }, deactive = new[] { trackGOs[1 - i] } };

		points = Add<UILabel>("Points", garage);
		points.gameObject.AddComponent<FlatOdometer>();
		// The saved-game code sizes its cars array from this selector's menuCars, which gives two
		// entries here.
		Add<SynchronizationManager>("SynchronizationManager", garage).carSelector = carSelector.gameObject;
		Add<InterstitialShow>("InterstitialShow", garage);
		loading = Make("Loading", garage);
		loading.SetActive(false);
		startButton = Make("StartButton", garage);
		// Both recording components on the button share startGame and loading; Program sends its
		// start message to this button.
		startButton.AddComponent<DisableRecording>().startGame = startGame;
		startButton.GetComponent<DisableRecording>().loading = loading;
		startButton.AddComponent<EnableRecording>().startGame = startGame;
		startButton.GetComponent<EnableRecording>().loading = loading;

		selectedGameCar.carSelector = carSelector.gameObject;
		selectedGameCar.distanceOn = true;
		selectedGameCar.backCamera = backCamera.gameObject;
		distanceLabel = Add<UILabel>("Distance", startGame);
		selectedGameCar.distanceNGUIlable = distanceLabel.gameObject;
		selectedGameCar.scoresLeftNGUIlable = Add<UILabel>("ScoresLeft", startGame).gameObject;
		selectedGameCar.scoresRightNGUIlable = Add<UILabel>("ScoresRight", startGame).gameObject;
		selectedGameCar.overtakes = new[] { new AudioClip() };

		traffic = Add<CreateTraffic>("Traffic", startGame);
		traffic.CarsParent = currentProps;
		traffic.distance = 200;
		traffic.minSpeed = 30;
		traffic.maxSpeed = 50;
		// One prefab serves every lane, and since Engine.Prefab keeps it outside the scene it gets
		// no messages itself.
		GameObject trafficCar = TrafficCar();
		float[] laneX = { -6, -2, 2, 6 };
		traffic.lanes = new CreateTraffic.Lanes[4];
		for (int i = 0; i < 4; i++)
			traffic.lanes[i] = new CreateTraffic.Lanes { positionX = laneX[i], backward = i < 2, trafficPrefab = trafficCar, canTurnLeft = i % 2 == 1, canTurnRight = i % 2 == 0, turnLeftX = laneX[i] - 4, turnRightX = laneX[i] + 4 };

		gameTime = Add<GameTime>("GameTime", startGame);
		gameTime.dayCycleInMinutes = 20;
		gameTime.sunRise = 0.25f;
		gameTime.sunSet = 0.75f;
		gameTime.morningLight = 0.25f;
		gameTime.nightLight = 0.75f;
		gameTime.skyboxBlendModifier = 4;
		gameTime.sunLightMax = 1;
		gameTime.sunLight = Add<Light>("Sun", startGame).gameObject;
		streetLamp = Add<Light>("StreetLamp", startGame);
		streetLamp.gameObject.AddComponent<TimedLighting>();

		GameObject hud = Make("Hud", startGame);
		lifeLabel = Add<UILabel>("Lives", hud);
		// The label starts at "3" to match lifes = 3, so the HUD is right before the first crash.
		lifeLabel.text = "3";
		playerCrash = hud.AddComponent<PlayerCrash>();
		playerCrash.lifes = 3;
		playerCrash.lifesLabel = lifeLabel.gameObject;
		playerCrash.lifesIcon = Make("LivesIcon", hud);
		playerCrash.selectedGameCar = selectedGameCar;
		playerCrash.blinkingAnimator = hud.AddComponent<Animator>();
		PlayerLife playerLife = hud.AddComponent<PlayerLife>();
		playerLife.lifeLabel = lifeLabel;
		playerLife.gameIcons = Make("GameIcons", hud);
		playerLife.BL = Make("BL", hud);
		playerLife.BR = Make("BR", hud);
		playerLife.panelRotate = Make("PanelRotate", hud);
		gameOverPanel = Make("GameOver", hud);
		// Program's frame loop ends as soon as this panel becomes active.
		gameOverPanel.SetActive(false);
		playerLife.gameOverPanel = gameOverPanel;
		finalPoints = Add<UILabel>("FinalPoints", gameOverPanel);
		// The points label starts hidden inside the panel; GameOver gets it as its only odometer.
		finalPoints.gameObject.SetActive(false);
		finalPoints.gameObject.AddComponent<FlatOdometer>();
		gameOverPanel.AddComponent<GameOver>().odometer = new[] { finalPoints.gameObject };

		// The cars were built before gameTime existed, so their PlayerLight gets the clock only
		// now.
		foreach (GameObject car in cars)
			car.GetComponent<PlayerLight>().gameTimeScript = gameTime;
		// This is the last step. It sends Awake and OnEnable to the garage's behaviours, now fully
		// wired, while startGame stays off.
		garage.SetActive(true);
	}

	public static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the new object at the root.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A player car in the right-hand lane: engine, controls, lamps, overtake rays, a box tagged as
	/// the road triggers expect, and its driver camera; both off until the race switches on the
	/// selected car.
	/// </summary>
	GameObject Car(int index, GameObject currentProps, CarCameraScript backCamera)
	{
		GameObject car = Make("Car" + index, startGame);
		car.tag = "Player";
		// x = 2 is the position of the third traffic lane, a forward lane.
		car.transform.position = new Vector3(2, 0, 0);
		DriverCamera driverCamera = Add<DriverCamera>("DriverCamera", car);
		// Filled here and read in the constructor when the menu cars are wired.
		driverCameras[index] = driverCamera;
		driverCamera.gameObject.SetActive(false);
		driverCamera.camera = driverCamera.gameObject.AddComponent<Camera>();
		driverCamera.carCameraScript = backCamera;
		// This one Drivetrain is what BrakeLights, MobileCarController and SoundController look up
		// with GetComponent.
		driverCamera.drivetrain = car.AddComponent<Drivetrain>();
		driverCamera.fade = new Texture();
		car.AddComponent<MobileCarController>();
		car.AddComponent<SoundController>();
		car.AddComponent<BrakeLights>().brakeLights = new Material();
		car.AddComponent<OvertakeScore>().selectGameCar = currentProps.GetComponent<selectedgamecar>();
		car.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
		PlayerLight playerLight = car.AddComponent<PlayerLight>();
		playerLight.highlight = Add<Light>("Headlight", car).gameObject;
		playerLight.headlightMaterial = new Material();
		playerLight.speedometerMaterial = new Material();
		playerLight.brakelightsScript = car.GetComponent<BrakeLights>();
		playerLight.frontLenses = new[] { Add<LensFlare>("Flare", car) };
		// Both cars stay off; only the selected one is switched on by the race.
		car.SetActive(false);
		return car;
	}

	/// <summary>
	/// The traffic prefab: a box tagged "Car" with its turn signals and stop lamps.
	/// </summary>
	static GameObject TrafficCar()
	{
		GameObject car = Engine.Prefab("TrafficCar");
		car.tag = "Car";
		car.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
		car.AddComponent<trafic>();
		ElementsCar elements = car.AddComponent<ElementsCar>();
		elements.turnSignalLeft = Make("SignalLeft", car);
		elements.turnSignalRight = Make("SignalRight", car);
		elements.stopSignals = Make("StopSignals", car);
		// The car object itself serves as its collider reference.
		elements.collider = car;
		// Both signals start off; trafic switches one on for a lane change and off when the car
		// reaches the new lane.
		elements.turnSignalLeft.SetActive(false);
		elements.turnSignalRight.SetActive(false);
		return car;
	}
}
