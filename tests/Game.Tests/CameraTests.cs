/*
 * Steps camera scripts through engine frames with simulated touch, tilt and pointer input, then
 * checks the angles, positions, field of view and touch bookkeeping they reach. The helpers Race,
 * Add and Run come from Launch, and each assertion reads state after the frame meant to change it.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CameraTests : Launch
{
	[Fact]
	public void DriverCameraTurnsByTouchWithinLimitsRollsByTiltAndWidensWithSpeed()
	{
		Scene scene = Race(false);
		DriverCamera driverCamera = scene.driverCameras[0];
		driverCamera.limitAngleZ = 45;
		RotateCamera button = Add<RotateCamera>();
		DriverCamera placed = scene.driverCameras[1];
		// The camera is placed at 5 degrees of pitch and 10 of yaw; one frame later the pitch is
		// kept and defaultAngle is added to the yaw.
		placed.transform.localEulerAngles = new Vector3(5, 10, 0);
		scene.cars[1].SetActive(true);
		placed.gameObject.SetActive(true);
		Engine.Frame(0.02f);
		Assert.Equal(5, placed.transform.localEulerAngles.x, 3);
		Assert.Equal(10 + placed.carCameraScript.defaultAngle, placed.transform.localEulerAngles.y, 3);
		button.OnPointerDown(new PointerEventData { pointerId = 0 });
		// A drag of -100000 pixels turns far past any limit; after half a second the yaw reads
		// 300, which is -60 degrees wrapped into 0..360.
		Input.touches.Add(new Touch { deltaPosition = new Vector2(-100000, 0) });
		scene.cars[0].GetComponent<Drivetrain>().currentspeed = 30;
		scene.cars[0].GetComponent<Drivetrain>().maxTorque = 0;
		Run(0.5f);
		Assert.Equal(300, driverCamera.transform.localEulerAngles.y, 2);
		// (-0.5, -0.866) is a unit tilt 30 degrees off straight down; a quarter of it, -7.5
		// degrees of roll, reads as 352.5.
		Input.acceleration = new Vector3(-0.5f, -Mathf.Sin(60 * Mathf.Deg2Rad), 0);
		Engine.Frame(0.02f);
		Assert.Equal(360 - 30f / 4, driverCamera.transform.localEulerAngles.z, 2);
		// The field of view starts from the stub camera's 60: speed 30 gives 63, and speed 120
		// gives 66.
		Assert.Equal(63, driverCamera.camera.fieldOfView, 3);
		scene.cars[0].GetComponent<Drivetrain>().currentspeed = 120;
		Engine.Frame(0.02f);
		Assert.Equal(66, driverCamera.camera.fieldOfView);

		// A second finger goes down, then the first comes up, so the touch passes to pointer 1;
		// lifting that finger clears it.
		button.OnPointerDown(new PointerEventData { pointerId = 1 });
		button.OnPointerUp(new PointerEventData { pointerId = 0 });
		Assert.True(RotateCamera.existTouch);
		Assert.Equal(1, RotateCamera.idTouch);
		button.OnPointerUp(new PointerEventData { pointerId = 1 });
		Assert.False(RotateCamera.existTouch);
	}

	[Fact]
	public void OtherCamerasCircleFollowTheStickFollowTheTargetAndNoteADrag()
	{
		// With the target at (1, 0, 1), after 0.5 s the camera is 3 units out at an angle of 0.5
		// rad, with its height kept at 5.
		CamRotate circling = Add<CamRotate>();
		circling.target = new GameObject("Target").transform;
		circling.target.position = new Vector3(1, 0, 1);
		circling.transform.position = new Vector3(0, 5, 0);
		Engine.Frame(0.5f);
		Assert.Equal(1 + Mathf.Sin(0.5f) * 3, circling.transform.position.x, 4);
		Assert.Equal(1 + Mathf.Cos(0.5f) * 3, circling.transform.position.z, 4);
		Assert.Equal(5, circling.transform.position.y);
		Vector3 toTarget = (circling.target.position - circling.transform.position).normalized;
		Assert.Equal(toTarget.x, circling.transform.forward.x, 4);
		Assert.Equal(toTarget.y, circling.transform.forward.y, 4);

		CameraRotate stickCamera = Add<CameraRotate>();
		stickCamera.dynamicStick = Add<DynamicStick>();
		stickCamera.dynamicStick.OnPointerDown(new PointerEventData { position = new Vector2(200, 200) });
		stickCamera.dynamicStick.OnDrag(new PointerEventData { position = new Vector2(250, 200) });
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(0.5f, 0, 0), stickCamera.transform.position);
		// The offset (300, 400) is 500 px long, so vector is its direction (0.6, 0, 0.8), with
		// screen y mapped to z; the earlier 50 px drag gave 0.5.
		stickCamera.dynamicStick.OnDrag(new PointerEventData { position = new Vector2(500, 600) });
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(1.1f, 0, 0.8f), stickCamera.vector + new Vector3(0.5f, 0, 0));
		stickCamera.dynamicStick.OnPointerUp(new PointerEventData());
		Vector3 stopped = stickCamera.transform.position;
		Engine.Frame(0.02f);
		Assert.Equal(stopped, stickCamera.transform.position);

		PositionFollow follower = Add<PositionFollow>();
		follower.transform.position = new Vector3(0, 2, 0);
		follower.targetTras = circling.target;
		// The follower takes the target's x and z but keeps its own height of 2.
		Engine.Frame(0.02f);
		circling.target.position = new Vector3(3, 7, 4);
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(3, 2, 4), follower.transform.position);

		interiorcamera interior = Add<interiorcamera>();
		// isDrag is private, so the test reads it by reflection.
		FieldInfo isDrag = typeof(interiorcamera).GetField("isDrag", BindingFlags.Instance | BindingFlags.NonPublic);
		Event.current.type = EventType.MouseDrag;
		Engine.Frame(0.02f);
		Assert.True((bool)isDrag.GetValue(interior));
		interior.canDrag = false;
		Engine.Frame(0.02f);
		Assert.False((bool)isDrag.GetValue(interior));
	}
}
