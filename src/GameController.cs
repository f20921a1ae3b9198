using UnityEngine;

public class GameController : MonoBehaviour {
	
	private int veryFirstLaunch;
	
	public static  GameController obj;
	
	public static int recordingDisable;
	
	public static int restartStatus = 0;
	
	public static float timeStep;
	
	void Awake () {
		obj = this;
		
		timeStep = Time.fixedDeltaTime;
		
		veryFirstLaunch = PlayerPrefs.GetInt("veryfirstlaunch");
	
		// GetInt returns 0 for a missing key, so these defaults are written only on the very first
		// launch.
		if (veryFirstLaunch == 0)
		{
			PlayerPrefs.SetFloat("volumelevel", 1.0f);
			
			PlayerPrefs.SetInt("graphics", 1);

			PlayerPrefs.SetInt("veryfirstlaunch", 1);
		}

		// A restart comes from the game-over panel or the pause menu, which stopped time and sound.
		if (restartStatus == 1)
		{
			Time.timeScale = 1f;
			AudioListener.volume = PlayerPrefs.GetFloat("volumelevel");
		}
	}
}
