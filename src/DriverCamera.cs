using UnityEngine;

/// <summary>
/// Combines touch look (h, v), device tilt, a speed-driven field of view and a fade-in.
/// </summary>
public class DriverCamera : MonoBehaviour {
	
	float currentTime = 0;

	public Color color = Color.black;
	
	public float time = 1.5f;
	
	public Texture fade;
	
	public float limitAngleY=0.0f;
	
	public float limitAngleZ=0.0f;
	
	public float smoothing;
	
	private float lastZAngle = 0.0f;
	
	private float lastYAngle = 0.0f;
	
	private float steeringRotation;
	
	private float steeringRotationForZ;
	
	public CarCameraScript carCameraScript;
	
	private float defaultAngle;
	
	public Drivetrain drivetrain;
	
	private float fieldCoef;
	
	private float field;
	
	public Camera camera;
	
	private Vector3 initialRotation;
	
	private float h;
	
	private float v;
	
	public float horizontalSpeed = 3f;
	
	public float horizontalMaxAngle = 60f;
	
	public float verticalSpeed = 3f;
	
	public float vericalMaxAngle = 9f;
	
	private float dpi;
	
	private int screenSizeMax;
	
	private int screenSizeMin;

	// Use this for initialization
	void Awake () {
		
		// Получаем DPI экрана смартфона для вычисления реальной скорости перетягивания
        dpi = Screen.dpi;
		
		// Screen.dpi is 0 where the device does not report it. dpi cancels out of each drag
		// fraction in Update, so any other value turns the camera the same.
		if(dpi == 0)
			dpi = 1;
		
		// Получаем ширину и высоту экрана смартфона
		screenSizeMax = Screen.width;
		
		// Screen size and dpi are read only once, in Awake, so later changes are not picked up.
		screenSizeMin = Screen.height;
		
		// Сохраняем начальную ротацию камеры
		initialRotation = transform.localEulerAngles;
        // Touch offsets start at zero: Update adds them to initialRotation.
        v = 0.0f;
        h = 0.0f;
		
		
	}
	
	void OnEnable(){
		// Restarts the fade-in each time the camera is enabled.
		currentTime = 0;
	}
	
	private float DoGetDeviceRoll(bool forZ)
	{
		var accelerometerX = Input.acceleration.x;
		
		var accelerometerY = Input.acceleration.y;
		
		var angle=0.0f;
		
		// Angle in degrees from gravity. Held upright with x = 0 and y = -1, it gives 0.
		angle = Mathf.Rad2Deg * Mathf.Atan2(accelerometerX, -accelerometerY);
		
		if(forZ)
		{
			if(this.limitAngleZ!=0.0f)
			{
				// The clamp applies only when a limit is set.
				angle = Mathf.Clamp(angle,-this.limitAngleZ,this.limitAngleZ);
			}
		}
		else
		{
			if(this.limitAngleY!=0.0f)
			{
				angle = Mathf.Clamp(angle,-this.limitAngleY,this.limitAngleY);
			}
		}
		
		if(forZ)
		{
			if(smoothing>0)
			{
				// LerpAngle handles the wrap at 360. With smoothing 10 and a 0.016 s frame, it
				// moves 0.16 of the way each frame.
				angle = Mathf.LerpAngle(lastZAngle,angle,smoothing * Time.deltaTime);
			}
		}
		else
		{
			if(smoothing>0)
			{
				angle = Mathf.LerpAngle(lastYAngle,angle,smoothing * Time.deltaTime);
			}
		}
			
		
		if(forZ)
		{
			// Each axis keeps its own history so the Z and Y calls do not smooth into each other.
			lastZAngle=angle;
		}
		else
		{
			lastYAngle=angle;
		}
		
		return angle;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(RotateCamera.existTouch==true)
		{
			
			// idTouch must be a valid index below Input.touchCount for this frame.
			Touch activeTouch = Input.GetTouch(RotateCamera.idTouch);
			
			// Получаем перетягивание в нормализованных ед. по Х
			float touchX = activeTouch.deltaPosition.x;
			
			// Получаем перетягивание в нормализованных ед. по Y
			float touchY = activeTouch.deltaPosition.y;
			
			// Переводим нормализованный ед. в дюймы. Получаем реальный размер перетягивания в дюймах на смартфоне
			float dragFractionX = 0.0f; // Высчитываем процент перетягивания в дюймах, функцией InverseLerp. Данный процент будет тем, насколько мы поворачиваем камеру
			float valueX = 0.0f; // Результат перетягивания по Х в единицах Unity 3D на данный момент
			
			if(touchX!=0.0f)
			{
				float dragInchesX = Mathf.Abs(touchX)/dpi; // Переводим нормализованный ед. в дюймы
				
				// deltaPosition is in pixels, so dividing by dpi gives inches. A 163 px drag at
				// 326 dpi is 0.5 in, which is about 0.14 of a 1136 px width, so about 0.43 degrees
				// at horizontalSpeed 3. InverseLerp caps the fraction at 1.
				dragFractionX = Mathf.InverseLerp(0,screenSizeMax/dpi,dragInchesX); // Высчитываем процент перетягивания в дюймах, функцией InverseLerp. Данный процент будет тем, насколько мы поворачиваем камеру
				
				valueX = Mathf.Lerp(0,horizontalSpeed,dragFractionX); // Результат перетягивания по Х в единицах Unity 3D на данный момент
				
				if(touchX<0)
				{
					valueX = -valueX; // Если тянем вправо, то будет минус, а нам нужно вращать камеру влево
				}
			}
			
			float dragFractionY = 0.0f; // Высчитываем процент перетягивания в дюймах, функцией InverseLerp. Данный процент будет тем, насколько мы поворачиваем камеру
			
			float valueY = 0.0f; // Результат перетягивания по Y в единицах Unity 3D на данный момент
			
			if(touchY!=0.0f)
			{
				float dragInchesY = Mathf.Abs(touchY)/dpi; // Переводим нормализованный ед. в дюймы
				
				dragFractionY = Mathf.InverseLerp(0,screenSizeMin/dpi,dragInchesY); // Высчитываем процент перетягивания в дюймах, функцией InverseLerp. Данный процент будет тем, насколько мы поворачиваем камеру
				
				valueY = Mathf.Lerp(0,verticalSpeed,dragFractionY); // Результат перетягивания по Y в единицах Unity 3D на данный момент
				
				if(touchY<0)
				{
					valueY = -valueY; // Если тянем ввверх, то будет минус, а нам нужно вращать камеру вниз
				}
				
			}
			
			
			// Присваиваем горизонтальный и вертикальному углу обзора их суммы
        	h = h + valueX;
        	v = v + valueY;
		
			// По вертикали у нас обзор будет лимитирован MaxAngle, поэтому 
        	v = Mathf.Clamp(v, -vericalMaxAngle, vericalMaxAngle);
		
			// По горизонтали у нас обзор будет лимитирован MaxAngle, поэтому 
        	h = Mathf.Clamp(h, -horizontalMaxAngle, horizontalMaxAngle);
		
        	// Поварачиваем камеру
			transform.localEulerAngles = new Vector3(v, h, 0.0f);
		
			
		}
		
		
		
		
		
		steeringRotationForZ = DoGetDeviceRoll(true);
		
		steeringRotation = DoGetDeviceRoll(false);
		
		// Dividing by 4 damps tilt, so a 40 degree device roll turns the camera 10 degrees.
		steeringRotationForZ = steeringRotationForZ/4;
		
		steeringRotation = steeringRotation/4;
		
		defaultAngle = carCameraScript.defaultAngle;
		
		steeringRotation = defaultAngle + steeringRotation;
		
		// Runs every frame, so it sets the final rotation for the frame. Touch offsets, tilt and
		// defaultAngle all add onto the rotation saved in Awake.
		transform.localEulerAngles = new Vector3(initialRotation.x+v,initialRotation.y+steeringRotation+h,initialRotation.z+steeringRotationForZ); 

		
		// FOV = speed / 10 + 60, e.g. speed 30 gives 63. The clamp holds it between 60 and 66,
		// reached at speed 60.
		fieldCoef = drivetrain.currentspeed;
		
		fieldCoef = fieldCoef/100;
		
		fieldCoef = fieldCoef*10;
		
		field = fieldCoef + 60;
		
		field = Mathf.Clamp(field, 60f, 66f);
		
		camera.fieldOfView = field;
	}
	
	public void OnGUI()
	{
		// Fades from color to clear over time seconds. currentTime advances once a frame, on the
		// repaint call, though Unity can make several OnGUI calls per frame.
		if(currentTime<time)
		{
			if(Event.current.type == EventType.Repaint)
				currentTime += Time.deltaTime;
			
			var oldColor = GUI.color;
			
			GUI.color = Color.Lerp(color, Color.clear, currentTime / (time));
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fade);
			
			// GUI.color is restored so later GUI drawing is not tinted.
			GUI.color = oldColor;
		}
	}
}
