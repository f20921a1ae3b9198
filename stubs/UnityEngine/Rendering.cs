// Stand-in for the Unity engine's rendering, sound and animation parts: they keep the values the
// scripts give them and draw or play nothing. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		float? setAspect;

		/// <summary>
		/// The screen's width over its height, whatever part of it the camera draws, unless a script sets it.
		/// </summary>
		public float aspect
		{
			get { return setAspect ?? (float)Screen.width / Screen.height; }
			set { setAspect = value; }
		}
		public float fieldOfView = 60;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		public Color GetColor(string name)
		{
			Color value;
			colors.TryGetValue(name, out value);
			return value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}

	public class Texture : Object
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public static class RenderSettings
	{
		public static Material skybox = new Material();
		public static Color fogColor;
		public static Color ambientLight;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;

		public void Play()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// A triggered state lasts stateLength seconds of game time, then the animator is back in Idle.
	/// </summary>
	public class Animator : Behaviour
	{
		public float stateLength = 1;
		string state = "Idle";
		float since;

		public void SetTrigger(string name)
		{
			state = name;
			since = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (Time.time - since >= stateLength)
				state = "Idle";
			return new AnimatorStateInfo { name = state };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName(string name)
		{
			return this.name == name;
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public enum EventType
	{
		Repaint,
		MouseDrag
	}

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}
}
