/*
 * Activates the game car and camera chosen in the garage and tracks the run's distance score.
 * OnEnable looks up the selectedcar index in carselector.menuCars, enables that car and its camera
 * and caches its Drivetrain, controllers and transform. When distanceOn is set, Update adds ground
 * travel to distance, while LeftScores and RightScores add overtake bonuses with a fading label
 * and a sound. distance is copied to the static distanceGlobal every frame.
 */
using UnityEngine;

public class selectedgamecar : MonoBehaviour
{
	
	public GameObject carSelector;
	public GameObject selectedCar;	
	public GameObject selectedCarCamera;	
	public GameObject backCamera;
	public MobileCarController mobilecarcontroller;
	public SoundController soundController;
	public GameObject distanceNGUIlable;
	public GameObject scoresLeftNGUIlable;
	public GameObject scoresRightNGUIlable;
	
	public AudioClip[] overtakes;	
	private bool leftScore = false;
	private bool rightScore = false;
	private AudioSource leftAudio;
	private AudioSource rightAudio;	
	
	public bool distanceOn = false;
	public Drivetrain drivetrainScript;
	private float currentDistance;
	private Vector3 carPosition;
	public static float distanceGlobal = 0;
	
	private Transform myTransform;
	public float distance;
	private float currentSpeed;
	Vector3 newPosition = new Vector3();
	Vector3 oldPosition = new Vector3();
	public float maxPower;
	public float maxTorque;
	
	// Use this for initialization
	void Start ()
	{
		if (distanceOn)
		{
			// The two audio sources are added only when distanceOn is set at Start; LeftScores and
			// RightScores play through them.
			leftAudio = gameObject.AddComponent<AudioSource>();
			leftAudio.volume = 0.75f;	
			rightAudio = gameObject.AddComponent<AudioSource>();
			rightAudio.volume = 0.75f;
		}
	}
	
	void OnEnable ()
	{
		selectedCar = carSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].gameCar;
		if (distanceOn)
		{
		 backCamera.GetComponent<CarCameraScript>().carGO = selectedCar;
		}
		
		selectedCarCamera = carSelector.GetComponent<carselector>().menuCars[PlayerPrefs.GetInt("selectedcar")].gameCarCamera;
		selectedCar.SetActive(true);
		selectedCarCamera.SetActive(true);
		
		drivetrainScript = selectedCar.GetComponent<Drivetrain>();
		maxPower = selectedCar.GetComponent<Drivetrain>().maxPower;
		maxTorque = selectedCar.GetComponent<Drivetrain>().maxTorque;	
		
		mobilecarcontroller = selectedCar.GetComponent<MobileCarController>();
		soundController = selectedCar.GetComponent<SoundController>();
		
		myTransform = selectedCar.transform;
        newPosition = myTransform.localPosition;
        // Starting old and new positions equal means the first frame adds no distance.
        oldPosition = newPosition;	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		currentSpeed = drivetrainScript.currentspeed;
		if (distanceOn)
		{
		newPosition = myTransform.localPosition;
		// Height is zeroed so only horizontal travel counts.
		newPosition.y = 0;
		
		// Airborne frames measure nothing new; a car below y -0.6 outside test-track mode is put
		// back at y 1.
		if (drivetrainScript.OnGround()) 
        currentDistance = Vector3.Distance(oldPosition, newPosition);	
		else
		if (myTransform.position.y < -0.6f && PlayerPrefs.GetInt("testtrack") == 0) 
		myTransform.position = new Vector3(myTransform.position.x, 1f, myTransform.position.z);
		
		// Distance is banked only after more than 1 unit of ground travel, then oldPosition moves
		// up: from z 0, a car at z 0.6 adds nothing, at z 1.3 adds 1.3.
		if (currentDistance > 1 && drivetrainScript.OnGround()) {
			distance += currentDistance;
			oldPosition = newPosition;
			distanceNGUIlable.GetComponent<UILabel>().text = Mathf.Round(distance).ToString();
        }
		}
		
		if (leftScore)
		{
			// Unscaled time lets the fade toward transparent white run even when Time.timeScale is
			// 0; the flag clears once alpha reaches 0.
			scoresLeftNGUIlable.GetComponent<UILabel>().color = Color.Lerp(scoresLeftNGUIlable.GetComponent<UILabel>().color, new Color(1, 1, 1, 0), Time.unscaledDeltaTime * 5);
			if (scoresLeftNGUIlable.GetComponent<UILabel>().color.a == 0) leftScore = false;
		}
		if (rightScore)
		{
			scoresRightNGUIlable.GetComponent<UILabel>().color = Color.Lerp(scoresRightNGUIlable.GetComponent<UILabel>().color, new Color(1, 1, 1, 0), Time.unscaledDeltaTime * 5);
			if (scoresRightNGUIlable.GetComponent<UILabel>().color.a == 0) rightScore = false;
		}
		
		distanceGlobal = distance;
	}
	
	public void LeftScores(float score)
	{
		scoresLeftNGUIlable.GetComponent<UILabel>().text = Mathf.Round(score).ToString();
		// Overtake scores add to the same distance total that the distance label and
		// distanceGlobal report.
		distance += score;
		scoresLeftNGUIlable.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
		leftScore = true;
		leftAudio.clip = overtakes[Random.Range(0,overtakes.Length)];
		leftAudio.Play();
	}
	
	public void RightScores(float score)
	{	
		scoresRightNGUIlable.GetComponent<UILabel>().text = Mathf.Round(score).ToString();
		distance += score;
		scoresRightNGUIlable.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
		rightScore = true;
		rightAudio.clip = overtakes[Random.Range(0,overtakes.Length)];
		rightAudio.Play();
	}
}
