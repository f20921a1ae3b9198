/*
 * Runs the race scene and single driving scripts frame by frame and checks distance, pass scoring,
 * traffic, lives, day and night lighting, steering, road recycling, barrier warnings and reset.
 * Race builds the scene, presses start and runs one frame, and Run advances 50 frames of 0.02 s
 * for each simulated second. Most tests pass false to drop the traffic lanes so the player's car
 * is alone. Several set the drivetrain's maxPower and currentspeed together to fix the speed the
 * checks depend on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RaceTests : Launch
{
	[Fact]
	public void DistanceCountsOnTheGroundIntoTheLabelAndDistanceGlobal()
	{
		Scene scene = Race(false);
		Run(3);
		Assert.True(float.Parse(scene.distanceLabel.text) > 10);
		Assert.Equal(scene.selectedGameCar.distance, selectedgamecar.distanceGlobal);

		Transform car = scene.cars[0].transform;
		float distance = scene.selectedGameCar.distance;
		// Lifted to y 3, the car adds no distance for 0.2 s, and after another 0.2 s it is back on
		// the ground.
		car.position = new Vector3(2, 3, car.position.z);
		Run(0.2f);
		Assert.Equal(distance, scene.selectedGameCar.distance);
		Run(0.2f);
		Assert.True(scene.cars[0].GetComponent<Drivetrain>().OnGround());

		// Placed below the road, the car is back above 0.5 after a single frame.
		car.position = new Vector3(2, -1, car.position.z);
		Engine.Frame(0.02f);
		Assert.True(car.position.y > 0.5f);
	}

	[Fact]
	public void APassAt70OrMoreScoresOnceOnItsSide()
	{
		Scene scene = Race(false);
		Drivetrain drivetrain = scene.cars[0].GetComponent<Drivetrain>();
		// A pass scores 0.7 of the speed, so 100 shows 70 on the left. Clearing the label shows
		// the same pass is not scored again on the next frame.
		drivetrain.maxPower = drivetrain.currentspeed = 100;
		Passing(-1);
		Engine.Frame(0.02f);
		Assert.Equal("70", Text(scene.selectedGameCar.scoresLeftNGUIlable));
		scene.selectedGameCar.scoresLeftNGUIlable.GetComponent<UILabel>().text = "";
		Engine.Frame(0.02f);
		Assert.Equal("", Text(scene.selectedGameCar.scoresLeftNGUIlable));

		// At 69 a car on the right scores nothing. Raising the speed to 70 scores 49, which is 70
		// × 0.7.
		drivetrain.maxPower = drivetrain.currentspeed = 69;
		Passing(5);
		Engine.Frame(0.02f);
		Assert.Equal("", Text(scene.selectedGameCar.scoresRightNGUIlable));
		drivetrain.maxPower = drivetrain.currentspeed = 70;
		Engine.Frame(0.02f);
		Assert.Equal("49", Text(scene.selectedGameCar.scoresRightNGUIlable));
	}

	/// <summary>
	/// A long car tagged "Car" beside the player's lane, its near side 1.1 from the ray's start.
	/// </summary>
	static void Passing(float x)
	{
		Collider car = Add<Collider>();
		car.gameObject.tag = "Car";
		car.size = new Vector3(2, 1.5f, 1000);
		car.transform.position = new Vector3(x, 0, 0);
	}

	[Fact]
	public void TrafficFillsTheLanesMovesStaysNearAndChangesLaneSignalling()
	{
		PlayerPrefs.SetInt("freeride", 1);
		Scene scene = Race();
		trafic[] cars = Engine.objects.Where(o => o.transform.parent == scene.traffic.transform).Select(o => o.GetComponent<trafic>()).ToArray();
		// Twenty cars fill the lanes, five of them named Traffic3, and every one moves in the
		// first frame.
		Assert.Equal(20, cars.Length);
		Assert.Equal(5, cars.Count(c => c.gameObject.name == "Traffic3"));
		Vector3[] start = cars.Select(c => c.transform.position).ToArray();
		Engine.Frame(0.02f);
		Assert.All(cars, c => Assert.NotEqual(start[System.Array.IndexOf(cars, c)], c.transform.position));

		bool signalled = false;
		Transform player = scene.cars[0].transform;
		// 1500 frames of 0.02 s make 30 s, and every car must stay within 201 of the player along
		// z.
		for (int i = 0; i < 1500; i++)
		{
			Engine.Frame(0.02f);
			foreach (trafic car in cars)
			{
				Assert.InRange(car.transform.position.z - player.position.z, -201, 201);
				ElementsCar elements = car.GetComponent<ElementsCar>();
				// A lit signal only counts while the car's x is off the values with x % 4 of ±2,
				// such as 2 or -6.
				signalled |= (elements.turnSignalLeft.activeSelf || elements.turnSignalRight.activeSelf) && car.transform.position.x % 4 != 2 && car.transform.position.x % 4 != -2;
			}
		}
		Assert.True(signalled);
		Assert.NotEqual("", Text(scene.selectedGameCar.scoresLeftNGUIlable));
		// At least one car sits exactly on its turn target x with both signals off.
		Assert.Contains(cars, c => c.transform.position.x == (c.canTurnLeft ? c.turnLeftX : c.turnRightX) && !c.GetComponent<ElementsCar>().turnSignalLeft.activeSelf && !c.GetComponent<ElementsCar>().turnSignalRight.activeSelf);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ScrapesCostALifeABlinkUntilGameOverUnlessFreeride(int freeride)
	{
		PlayerPrefs.SetInt("freeride", freeride);
		PlayerPrefs.SetInt("highwayracer_record", 1000);
		Scene scene = Race(false);
		Everyplay.StartRecording();
		Drivetrain drivetrain = scene.cars[0].GetComponent<Drivetrain>();
		// The wall at x 2 scrapes the car. Within 0.1 s the lives drop from 3 to 2 and the label
		// shows, while in freeride the count stays 3 and the label stays hidden.
		drivetrain.maxPower = drivetrain.currentspeed = 100;
		Collider wall = Add<Collider>();
		wall.size = new Vector3(1, 1, 10000);
		wall.transform.position = new Vector3(2, 0, 0);
		Run(0.1f);
		Assert.Equal(freeride == 0 ? "2" : "3", scene.lifeLabel.text);
		Assert.Equal(freeride == 0, scene.lifeLabel.gameObject.activeSelf);

		// Another 2.1 s of scraping uses up the lives. Time stops, the game-over panel shows,
		// recording ends, and the final points are the record plus the rounded distance, padded to
		// seven digits, as 1000 + 523 gives "0001523".
		Run(2.1f);
		if (freeride == 1)
		{
			Assert.Equal("3", scene.lifeLabel.text);
			Assert.False(scene.gameOverPanel.activeSelf);
			return;
		}
		Assert.Equal("0", scene.lifeLabel.text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(scene.gameOverPanel.activeSelf);
		Assert.False(Everyplay.recording);
		Assert.Equal(string.Format("{0:0000000}", 1000 + Mathf.RoundToInt(scene.selectedGameCar.distance)), scene.finalPoints.text);

		wall.gameObject.SetActive(false);
		Engine.Frame(0.02f);
		Assert.Equal(0, scene.cars[0].GetComponent<SoundController>().scrapeActivity);
	}

	[Fact]
	public void DayAndNightClockBlendHeadlightsAndStreetLamp()
	{
		// On these numbers the clock runs at 50 units an hour: 600 reads "12:00", and 1050 is
		// 21:00, which a second of racing turns into "21:01".
		GameTime.timeOfDay = 600;
		Scene scene = Race(false);
		int broadcasts = 0;
		Messenger<bool>.AddListener("Morning Time", b => broadcasts++);
		Light lamp = scene.streetLamp;
		PlayerLight lights = scene.cars[0].GetComponent<PlayerLight>();
		Assert.Equal("12:00", scene.gameTime.oclockstring);
		Assert.Equal(1, RenderSettings.skybox.GetFloat("_Blend"));
		Assert.False(lamp.enabled);
		Assert.True(scene.gameTime.sunLight.GetComponent<Light>().enabled);
		Assert.Equal(0, lights.highlight.GetComponent<Light>().intensity);

		// The "Morning Time" channel stays silent through a second at noon and fires once after
		// the jump to 1050.
		Run(1);
		Assert.Equal(0, broadcasts);
		scene.gameTime._timeOfDay = 1050;
		Run(1);
		Assert.Equal(1, broadcasts);
		Assert.Equal("21:01", scene.gameTime.oclockstring);
		// By 21:01 the skybox blend is about 0.5, the street lamp is on, the headlight is at 1.5
		// and the brake lights are in night mode.
		Assert.Equal(0.5f, RenderSettings.skybox.GetFloat("_Blend"), 1);
		Assert.True(lamp.enabled);
		Assert.Equal(1.5f, lights.highlight.GetComponent<Light>().intensity);
		Assert.True(scene.cars[0].GetComponent<BrakeLights>().nightlight);
	}

	[Fact]
	public void BrakeLampsGlowFullWhileSlowingAndDimAtNight()
	{
		GameTime.timeOfDay = 450;
		Scene scene = Race(false);
		Engine.Frame(0.02f);
		Material lamps = scene.cars[0].GetComponent<BrakeLights>().brakeLights;
		Assert.Equal(0, lamps.GetFloat("_Intensity"));
		Drivetrain drivetrain = scene.cars[0].GetComponent<Drivetrain>();
		// Zero torque and speed light the lamps fully at 1. Once the clock moves to 1050 they dim
		// to 0.3.
		drivetrain.maxTorque = drivetrain.currentspeed = 0;
		Engine.Frame(0.02f);
		Assert.Equal(1, lamps.GetFloat("_Intensity"));
		scene.gameTime._timeOfDay = 1050;
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal(0.3f, lamps.GetFloat("_Intensity"));
	}

	[Fact]
	public void TurnLeftSteersLeftWhileHeld()
	{
		Scene scene = Race(false);
		TurnLeft turnLeft = Add<TurnLeft>();
		turnLeft.selectedGameCar = scene.selectedGameCar;
		Drivetrain drivetrain = scene.cars[0].GetComponent<Drivetrain>();
		drivetrain.maxPower = drivetrain.currentspeed = 100;

		turnLeft.OnPointerDown(new PointerEventData());
		Run(0.5f);
		// Holding for 0.5 s at 100 moves the car from x 2 by 100 / 3.6 × 0.1 × 0.5 ≈ 1.389, to
		// about 0.611. After release, x stays put.
		Assert.Equal(2 - 100 / 3.6f * 0.1f * 0.5f, scene.cars[0].transform.position.x, 3);
		turnLeft.OnPointerUp(new PointerEventData());
		float x = scene.cars[0].transform.position.x;
		Run(0.5f);
		Assert.Equal(x, scene.cars[0].transform.position.x);
	}

	[Fact]
	public void EndlessRoadMovesTheNextSegmentAheadAndThePropsBack()
	{
		Scene scene = Race(false);
		GameObject prevRoad = new GameObject("Prev");
		prevRoad.transform.position = new Vector3(0, 0, -100);
		RoadPrefabLogic nextRoad = Add<RoadPrefabLogic>();
		nextRoad.objects = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			nextRoad.objects[i] = Add<ModuleLogic>().gameObject;
			nextRoad.objects[i].GetComponent<ModuleLogic>().objects = new[] { new GameObject("M"), new GameObject("M") };
		}
		RoadTriggerLogic trigger = Trigger<RoadTriggerLogic>();
		trigger.CarTag = "Player";
		trigger.moveDistance = 300;
		trigger.prevRoad = prevRoad;
		trigger.nextRoad = nextRoad.gameObject;
		trigger.nextRoadTrigger = Off();
		trigger.nextRoadStopLine = new GameObject();
		trigger.currentRoadStopLine = Off();
		road_new moduleTrigger = Trigger<road_new>();
		moduleTrigger.ModuleChangeZ = new GameObject("Module");
		moduleTrigger.ModuleChangeZ.transform.position = new Vector3(0, 0, 1200);
		moduleTrigger.activate = new[] { Off() };
		moduleTrigger.deactivate = new[] { new GameObject() };
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);

		// The next road lands moveDistance ahead of the previous one, so -100 + 300 gives z 200.
		Assert.Equal(new Vector3(0, 0, 200), nextRoad.transform.position);
		Assert.False(trigger.gameObject.activeSelf);
		Assert.True(trigger.nextRoadTrigger.activeSelf && trigger.currentRoadStopLine.activeSelf && !trigger.nextRoadStopLine.activeSelf);
		// Exactly one of the two modules is turned on. Within the module picked by random, exactly
		// one object is active.
		Assert.Single(nextRoad.objects, o => o.activeSelf);
		Assert.Single(nextRoad.objects[nextRoad.random].GetComponent<ModuleLogic>().objects, o => o.activeSelf);
		// The module marker moves from z 1200 to 2000, the activate list turns on, the deactivate
		// list turns off and the trigger itself goes inactive.
		Assert.Equal(2000, moduleTrigger.ModuleChangeZ.transform.position.z);
		Assert.True(moduleTrigger.activate[0].activeSelf && !moduleTrigger.deactivate[0].activeSelf && !moduleTrigger.gameObject.activeSelf);

		GameObject parent = Off();
		RoadPositionChange props = Add<RoadPositionChange>(parent);
		props.currentProps = scene.selectedGameCar.gameObject;
		props.startPoint = new GameObject();
		props.targetObject = new GameObject();
		props.distanceToChange = 50;
		parent.SetActive(true);
		// With the car at z 60, past distanceToChange 50, the next frame moves the props target to
		// z -60.
		scene.cars[0].transform.position = new Vector3(0, 0, 60);
		Engine.Frame(0.02f);
		Assert.Equal(-60, props.targetObject.transform.position.z, 0);
	}

	/// <summary>
	/// A trigger box the player's car stands in.
	/// </summary>
	static T Trigger<T>() where T : Component
	{
		T trigger = Add<T>();
		Collider box = trigger.gameObject.AddComponent<Collider>();
		box.isTrigger = true;
		box.size = new Vector3(10, 2, 2);
		return trigger;
	}

	[Fact]
	public void BarrierWarningReddensTheNearerBarrierPast17()
	{
		DistanceToObject warning = Add<DistanceToObject>();
		warning.barier_left = new Material();
		warning.barier_right = new Material();
		// Alpha grows with distance over 255 on the barrier of that side. x 51 gives 51/255 = 0.2
		// on the right, x -34 gives 34/255 on the left, and x 0 leaves both clear.
		float[] xs = { 0, 51, -34 };
		float[] left = { 0, 0, 34f / 255 };
		float[] right = { 0, 0.2f, 0 };
		for (int i = 0; i < 3; i++)
		{
			warning.transform.position = new Vector3(xs[i], 0, 0);
			Engine.Frame(0.02f);
			Assert.Equal(left[i], warning.barier_left.GetColor("_Color").a, 5);
			Assert.Equal(right[i], warning.barier_right.GetColor("_Color").a, 5);
		}
	}

	[Fact]
	public void PressingRPutsTheCarBackUprightAtTheStart()
	{
		resetCar reset = Add<resetCar>();
		reset.target = new GameObject("Car").transform;
		reset.target.position = new Vector3(5, 3, 400);
		reset.target.rotation = Quaternion.Euler(0, 0, 90);
		// Holding r for one frame puts the target at (0, 0.2, 0) with no rotation, whatever its
		// position and roll were.
		Input.keys.Add("r");
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(0, 0.2f, 0), reset.target.position);
		Assert.Equal(Quaternion.identity, reset.target.rotation);
	}
}
