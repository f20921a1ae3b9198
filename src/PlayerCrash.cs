/*
 * Takes away a life when the car scrapes something, unless freeride is set in PlayerPrefs, in
 * which case the lives label and icon are hidden and lives never change.
 */
using UnityEngine;

public class PlayerCrash : MonoBehaviour 
{
	
	public GameObject lifesLabel;
	public GameObject lifesIcon;
	private bool freeride = false;
	
	public selectedgamecar selectedGameCar;
	public int lifes;
	public Animator blinkingAnimator;	

	void OnEnable()
	{
		if(PlayerPrefs.GetInt("freeride") > 0)
		{
			lifesLabel.SetActive(false);
			lifesIcon.SetActive(false);
			freeride = true;
		}
		else
		{
			freeride = false;
		}				
	}
	
	void Update()
	{
		
		if(!freeride)
		{
			AnimatorStateInfo currentState = blinkingAnimator.GetCurrentAnimatorStateInfo(0);
			// Waiting for the blink animation to return to Idle limits the loss to one life per
			// blink, even while scraping goes on.
			if(selectedGameCar.soundController.scrapeActivity > 0.3f && currentState.IsName("Idle"))
			{
				lifes -= 1;
				lifesLabel.GetComponent<UILabel>().text = lifes.ToString();
				blinkingAnimator.SetTrigger("blink");
			}
		}
	}	
}
