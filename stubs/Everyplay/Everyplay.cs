// Stand-in for the Everyplay screen-recording plug-in: keeps whether it is recording and whether the
// recording is paused; records nothing.
public static class Everyplay
{
	public static bool recording;
	public static bool paused;

	public static void StartRecording()
	{
		recording = true;
		paused = false;
	}

	public static void StopRecording()
	{
		recording = false;
		paused = false;
	}

	public static void PauseRecording()
	{
		paused = recording;
	}

	public static void ResumeRecording()
	{
		paused = false;
	}

	public static bool IsPaused()
	{
		return paused;
	}
}
