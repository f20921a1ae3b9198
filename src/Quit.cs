using UnityEngine;

public class Quit : MonoBehaviour 
{
	/// <summary>
	/// Exits the application when QuitGame is called, for example by a button.
	/// </summary>
	public void QuitGame()
	{
		Application.Quit();
	}
}
