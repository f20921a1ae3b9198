using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene, presses the start button, runs frames until the game is
/// over, 30 seconds at most, and prints the HUD once a second, then the points shown at the end.
/// </summary>
class Program
{
	static void Main ()
	{
		Scene scene = new Scene();
		scene.startButton.SendMessage("RecordingDisable");
		for (int frame = 1; frame <= 1500 && !scene.gameOverPanel.activeSelf; frame++)
		{
			Engine.Frame(0.02f);
			if (frame % 50 == 0)
				Console.WriteLine("{0,2}s  distance {1,5}  lives {2}  clock {3}", frame / 50, scene.distanceLabel.text, scene.lifeLabel.text, scene.gameTime.oclockstring);
		}
		Console.WriteLine("lives {0}, game over shown: {1}, points {2}", scene.lifeLabel.text, scene.gameOverPanel.activeSelf, scene.finalPoints.text);
	}
}
