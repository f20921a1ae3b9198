/*
 * Runs a looping day clock in seconds and drives scene lighting from it. Start converts the
 * fractional sunRise, sunSet, morningLight and nightLight into seconds of one cycle. Update
 * advances and wraps the clock, broadcasts "Morning Time" on entering or leaving the lit span,
 * blends the skybox and formats an HH:MM string. It then stores the clock in a static field.
 * BlendSkybox writes its factor into test, which the next Update uses for fog, sun and ambient
 * light.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {

	public float sunRise;
	public float sunSet;
	public float skyboxBlendModifier;
	public float test;
		
	public Color ambLightMax;
	public Color ambLightMin;
	public Color fogColorMax;
	public Color fogColorMin;
	public GameObject sunLight;
	public float sunLightMax;
	public float sunLightMin;
	public float morningLight;
	public float nightLight;
	 
	bool _isMorning;
	
	public enum TimeOfDay{Idle, SunRise, SunSet}
	private TimeOfDay _tod;
	
	// Length of day/night cycle in Minutes
	public float dayCycleInMinutes = 1;
    
	// Second in Seconds
    const float Second = 1;
   
    // Minute in Seconds
    const float Minute = Second * 60;
   
    // Hour in Seconds
    const float Hour = Minute * 60;
   
    // Day in Seconds
    const float Day = Hour * 24;

	private float _dayCycleInSeconds;
	
	private float _noonTime;
	
	private float _morningLength;
	
	private float _eveningLength;

    const float Degrees_Per_Second = 360.0f/Day;
	
	private float _degreeRoatiation;
	
	public float _timeOfDay;
	
	public static float timeOfDay;
	
	public string oclockstring;
	
	private float oclock;
	
	private float oclockhours;
	
	private float oclockminutes;
	
	void Start () 
	{
		_tod = TimeOfDay.Idle;
		
		// The static timeOfDay outlives this component, so a new instance resumes from the stored
		// clock rather than from zero.
		_timeOfDay = timeOfDay;
		
		_dayCycleInSeconds = dayCycleInMinutes * Minute;
		
		RenderSettings.skybox.SetFloat("_Blend",0);
		
		// Until here these are fractions of the cycle. With a 60 s cycle, 0.25 becomes 15 s.
		sunRise *= _dayCycleInSeconds;
		
		sunSet *= _dayCycleInSeconds;
		
		_noonTime = _dayCycleInSeconds / 2.0f;
		
		_morningLength = _noonTime - sunRise;
		
		_eveningLength = sunSet - _noonTime;
		
		morningLight *= _dayCycleInSeconds;
		
		nightLight *= _dayCycleInSeconds;
	}
	
	void Update () 
	{
		// test comes from the previous frame's BlendSkybox. A value of 0 gives the Min colours and
		// intensity, and 1 gives the Max ones.
		RenderSettings.fogColor = new Color(fogColorMin.r + (fogColorMax.r - fogColorMin.r) * test, fogColorMin.g + (fogColorMax.g - fogColorMin.g) * test, fogColorMin.b + (fogColorMax.b - fogColorMin.b) * test);
		
		sunLight.GetComponent<Light>().intensity = sunLightMin + (sunLightMax - sunLightMin)*test;
		
		RenderSettings.ambientLight = new Color(ambLightMin.r + (ambLightMax.r - ambLightMin.r) * test, ambLightMin.g + (ambLightMax.g - ambLightMin.g) * test, ambLightMin.b + (ambLightMax.b - ambLightMin.b) * test);
		

		
		if(!_isMorning && _timeOfDay > morningLight && _timeOfDay < nightLight)
		{
			if(_timeOfDay > sunRise && _timeOfDay < _noonTime)
				AdjustLighting(true);
			
			else if(_timeOfDay > _noonTime && _timeOfDay < sunSet)
				AdjustLighting(false);
		}

		_timeOfDay += Time.deltaTime;
		
		// Subtracting instead of zeroing keeps the overshoot, so 61 s in a 60 s cycle becomes 1 s.
		if(_timeOfDay > _dayCycleInSeconds)	
		{
		_timeOfDay -= _dayCycleInSeconds;
			
			
		}
		
		// Morning Time is broadcast once as the clock enters the span from morningLight to
		// nightLight (true) and once as it leaves it (false).
		if(_isMorning != (_timeOfDay > morningLight && _timeOfDay < nightLight))
		{
			_isMorning = !_isMorning;
			Messenger<bool>.Broadcast("Morning Time", _isMorning);
		}
		
		// Before sunSet the sunrise blend applies, and after it the sunset blend. Idle is reached
		// only when the clock equals sunSet exactly.
		if(_timeOfDay < sunSet)
		{
			_tod = TimeOfDay.SunRise;
			
			BlendSkybox ();
		}
		else if(_timeOfDay > sunSet)
		{
		_tod = TimeOfDay.SunSet;
			BlendSkybox();
		}
		else
		{
			_tod = TimeOfDay.Idle;
		}
		
		// Maps the cycle onto 24 hours. An oclock of 13.5 gives hours 13 and minutes 0.5 * 60 /
		// 100 * 100 = 30, shown as "13:30".
		oclock = _timeOfDay/_dayCycleInSeconds*24;
		
		oclockhours = Mathf.Floor(oclock);
		
		oclockminutes = (oclock - oclockhours) * Minute/100;

		oclockminutes = Mathf.Floor(oclockminutes * 100);
		
		// Pads each part below 10 with a leading zero, so 9 h 5 min reads "09:05".
		if (oclockhours < 10 && oclockminutes < 10)
		{
			oclockstring = "0" + oclockhours + ":" + "0" + oclockminutes;
		}
		else if (oclockhours < 10 && oclockminutes >= 10)
		{
			oclockstring = "0" + oclockhours + ":" + oclockminutes;
		}
		else if (oclockhours >= 10 && oclockminutes < 10)
		{
			oclockstring = oclockhours + ":" + "0" + oclockminutes;
		}
		else
		{
			oclockstring = oclockhours + ":" + oclockminutes;
		}
		
		timeOfDay = _timeOfDay;
			
	}
	
	
	private void BlendSkybox()
	{
		float blend = 0;
		
		switch(_tod)
		{
		case TimeOfDay.SunRise:
			// Grows from 0 at sunRise by skyboxBlendModifier per cycle, clamped to 0..1. The clamp
			// also holds it at 0 before sunRise.
			blend = ((_timeOfDay - sunRise)/(_dayCycleInSeconds) * (skyboxBlendModifier));
			

			if(blend < 0)
				blend = 0.0f;

			else if(blend > 1.0f)
				blend =	1.0f;
			
			test = blend;
			
			break;
		case TimeOfDay.SunSet:
			blend = ((_timeOfDay - sunSet)/(_dayCycleInSeconds) * skyboxBlendModifier);
			
			// Inverted, so the blend falls from 1 at sunSet toward 0.
			blend = 1.0f - blend;
			
			
			if(blend < 0)
				blend = 0;

			else if(blend > 1.0f)
				blend =	1.0f;
			
			test = blend;
			
			break;
		case TimeOfDay.Idle:
			blend = 0;
			
			test = blend;
		break;
		}
		RenderSettings.skybox.SetFloat("_Blend", blend);
		
	}

	private void AdjustLighting(bool brighten)
	{
		float scale = 0;
		
		if(brighten)
		{
			scale = (_timeOfDay - sunRise)/_morningLength;
			
		}
		else
		{
			scale = (sunSet - _timeOfDay)/_eveningLength; 
			
		}
	}
}
