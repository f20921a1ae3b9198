/*
 * Switches the player car's lights between day and night from the game clock's _timeOfDay.
 * Strictly between 300 and 700, the highlight, the headlight and speedometer materials, the lens
 * flares and the brake-light night flag are turned off; otherwise they are on. OnEnable applies
 * the current state and LateUpdate switches it when the clock crosses a boundary.
 */
using UnityEngine;

public class PlayerLight : MonoBehaviour 
{		
	public GameObject highlight;
	private Light playerHighlight;
	
	public Material headlightMaterial;
	public Material speedometerMaterial;
	
	public GameTime gameTimeScript;
	public BrakeLights brakelightsScript;		
	
	private bool dayLight = false;
	private bool nightLight = false;		

	public LensFlare[] frontLenses;
	public float lightBrightness = 3.0f;

	void OnEnable()
	{
		playerHighlight = highlight.GetComponent<Light>();						

		if(gameTimeScript._timeOfDay > 300 && gameTimeScript._timeOfDay < 700)
		{
			DisableLights();
		}
		else
		{
			EnableLights();
		}

	}
	
	private void DisableLights()
	{
		playerHighlight.intensity = 0.0f;
		headlightMaterial.SetFloat("_Intensity", 0.0f);
		speedometerMaterial.SetFloat("_Intensity", 0.0f);
		brakelightsScript.nightlight = false;

		foreach(LensFlare lense in frontLenses)
		{
			lense.brightness = 0.0f;			
		}		
	
		dayLight = true;
		nightLight = false;
	}

	private void EnableLights()
	{
		playerHighlight.intensity = 1.5f;
		headlightMaterial.SetFloat("_Intensity", 1.0f);
		speedometerMaterial.SetFloat("_Intensity", 1.0f);
		brakelightsScript.nightlight = true;

		foreach (LensFlare lense in frontLenses) {
			lense.brightness = lightBrightness;			
		}
		
		nightLight = true;
		dayLight = false;
	}
	
	void LateUpdate () {
			
		// At exactly 300 or 700 neither branch runs and the lights stay as they are. Below 300 the
		// second branch runs every frame, because nightLight is only checked above 700.
		if((gameTimeScript._timeOfDay > 300 && gameTimeScript._timeOfDay < 700) && dayLight == false)
		{
			DisableLights();
		}
		else if(gameTimeScript._timeOfDay < 300 || (gameTimeScript._timeOfDay > 700 && nightLight == false))
		{
			EnableLights ();
		}
		
	}
}
