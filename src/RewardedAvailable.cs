using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Shows the rewarded-video button once the shared cooldown ends, and grants record points when a
/// video finishes.
/// </summary>
public class RewardedAvailable : MonoBehaviour, IRewardedVideoAdListener
{
	public GameObject button;
	public GameObject time;
	public GameObject timeLable;
	
	private int points;

	
	private float countdown;
	private float countinvoke;	
	
	private string oclockstring;
	private float oclock;
	private float oclockhours;
	private float oclockminutes;

	private float inSeconds = 600;
	
	private bool available;	
	
	void Start ()
	{
		Appodeal.setRewardedVideoCallbacks(this);
	}	
	
	void OnEnable()
	{
		countdown = CountdownStatic.countdown;
		
		// available is set only here, so the button appears only if a video was already loaded
		// when this object was enabled.
		if(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
		{
			available = true;
		}

		
		if(countdown <= 0 && available == true)
		{
			button.SetActive(true);
			time.SetActive(false);
		}
		else if(countdown > 0)
		{
			button.SetActive(false);
			time.SetActive(true);
		}
		else
		{
			button.SetActive(false);
			time.SetActive(false);
		}
	}

	
	void Update()
	{
		countdown = CountdownStatic.countdown;
		
		if(countdown > 0)
		{	
			// With inSeconds 600, countdown 45 gives oclock 0.75, which shows as "00:45".
			oclock = (countdown / inSeconds) * 10;
			oclockhours = Mathf.Floor(oclock);
			oclockminutes = ((oclock - oclockhours) * 60) / 100;
			oclockminutes = Mathf.Floor(oclockminutes * 100);
			
			if(oclockhours < 10 && oclockminutes < 10)
			{
				oclockstring = "0" + oclockhours + ":0"+ oclockminutes;
			}
			else if(oclockhours < 10 && oclockminutes >=10)
			{
				oclockstring = "0" + oclockhours + ":"+ oclockminutes;
			}
			else if(oclockhours >= 10 && oclockminutes < 10)
			{
				oclockstring = "" + oclockhours + ":0"+ oclockminutes;
			}
			else
			{
				oclockstring = "" + oclockhours + ":"+ oclockminutes;
			}
			timeLable.GetComponent<UILabel>().text = oclockstring;
		}
		
		
		// Once a video is loaded, sets the countdown to a large negative value so the button is
		// shown once, not again every frame.
		if(countdown <= 0 &&  countdown > -10000 && Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
		{
			button.SetActive(true);
			time.SetActive(false);
			countdown = -100001;
			CountdownStatic.countdown = -100001;
		}
		
	}
	
	// Called when loading of video has been finished
	public void onRewardedVideoLoaded() {
		
	}
	
	// Called when loading of video failed
	public void onRewardedVideoFailedToLoad() {
		
	}
	
	// Called when video has been shown to the user
	public void onRewardedVideoShown() {
		
	}
	
	// Called when video has been closed
	public void onRewardedVideoClosed() {
		
	}
	
	// Called when video has finished
	public void onRewardedVideoFinished(int amount, string name)
	{
		// A reward amount of 0 falls back to a fixed 2001 points.
		if(amount == 0)
		{
			points = PlayerPrefs.GetInt("highwayracer_record") + 2001;
		}
		else
		{
			points = PlayerPrefs.GetInt("highwayracer_record") + amount;
		}
		
		PlayerPrefs.SetInt("highwayracer_record", points);
		
		FlatOdometer.needUpdatePoints = true;
		// Starts a 60-second cooldown, both saved and in memory.
		PlayerPrefs.SetFloat("countdown",60);
		CountdownStatic.countdown = 60;
		CountdownStatic.countinvoke = 60;
		
		button.SetActive(false);
		time.SetActive(true);
		

	}
	
	
}
