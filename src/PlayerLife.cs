/*
 * Watches the lives label and, the first time it reads "0", stops time, mutes audio, shows the
 * game-over panel and hides the controls.
 */
using UnityEngine;

public class PlayerLife : MonoBehaviour 
{
	public UILabel lifeLabel;
	private string life;
	public GameObject gameOverPanel;					
	public GameObject gameIcons;

	public GameObject BL;
	public GameObject BR;
	public GameObject panelRotate;
	
	private bool gameOver = false;
	private bool gameOverShown = false;		
	
	void Update()
	{
		life = lifeLabel.text;
		// gameOverShown is never cleared, so GameOver runs at most once for each instance.
		if(life == "0" && !gameOverShown)
		{
			gameOver = true;
			gameOverShown = true;
		}		
		
		if(gameOver == true)
		{
			GameOver();
			gameOver = false;
		}		
	}

	private void GameOver()
	{
		Time.timeScale = 0;		
		AudioListener.volume = 0;				
		gameOverPanel.SetActive(true);
		gameIcons.SetActive(false);		
		BL.SetActive(false);
		BR.SetActive(false);
		panelRotate.SetActive(false);
	}	
}
