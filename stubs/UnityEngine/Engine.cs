// Stand-in for the Unity engine's player loop: messages, frames, cloning and the state the engine
// keeps (time, input, screen, saved prefs). Engine itself is the stand-in's own: the example and the
// tests call it to do the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// An object outside the scene, as a prefab is: no messages, no physics, until it is
		/// instantiated.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>
		/// Runs one frame of the given length: Start where due, Update, LateUpdate, OnGUI, then the
		/// physics; then this frame's key presses are cleared.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> due;
			while ((due = Live().Where(b => !b.started).ToList()).Count > 0)
			{
				foreach (Behaviour behaviour in due)
				{
					if (behaviour.live && !behaviour.started)
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				}
			}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				foreach (Behaviour behaviour in Live())
				{
					if (behaviour.live && behaviour.started)
						Send(behaviour, message);
				}
			}
			Physics.Step();
			Input.keys.Clear();
		}

		/// <summary>
		/// Empties the scene and puts the engine's state back as at launch.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
					Object.Destroy(go);
			}
			objects.Clear();
			PlayerPrefs.DeleteAll();
			Physics.contacts.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			Input.keys.Clear();
			Input.touches.Clear();
			Input.acceleration = new Vector3(0, -1, 0);
			Screen.width = 1280;
			Screen.height = 720;
			AudioListener.volume = 1;
			Application.openedURL = null;
			Application.quitCalled = false;
			SceneManagement.SceneManager.loadedScene = -1;
			Event.current = new Event();
		}

		static List<Behaviour> Live()
		{
			return objects.SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.live).ToList();
		}

		/// <summary>
		/// Brings the messages of an object and its children up to date with their state: Awake the
		/// first time it is active in the scene, OnEnable and OnDisable as each behaviour goes live or
		/// stops.
		/// </summary>
		internal static void Sync(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				Behaviour behaviour = component as Behaviour;
				if (behaviour == null || !go.components.Contains(behaviour))
					continue;
				bool active = go.inScene && go.activeInHierarchy;
				if (active && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
				bool live = go.inScene && go.activeInHierarchy && behaviour.enabled;
				if (live != behaviour.live)
				{
					behaviour.live = live;
					Send(behaviour, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Sync(child.gameObject);
		}

		internal static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.destroyed = true;
			Sync(go);
			objects.Remove(go);
		}

		internal static void Send(Component component, string name, object value = null)
		{
			Type type = component.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>
		/// Copies an object with its children and components, outside the messages until synced.
		/// A reference to an object or component inside the original points at the copy's own.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToArray())
			{
				if (pair.Key is Transform || !(pair.Key is Component))
					continue;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.activeSelfValue = original.activeSelfValue;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component component in original.components.Skip(1))
			{
				Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.gameObject = go;
				if (component is Behaviour)
					((Behaviour)clone).enabledValue = ((Behaviour)component).enabledValue;
				go.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Copy(child.gameObject, map);
				childCopy.transform.parentTransform = go.transform;
				go.transform.children.Add(childCopy.transform);
			}
			return go;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped))
				return mapped;
			Object[] array = value as Object[];
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++)
				copy.SetValue(Remap(array[i], map), i);
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// The saved prefs, in memory: ints and floats, each read back with the default the call gives.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>
	/// The player's side: keys pressed this frame, touches held, the device's tilt (gravity, held
	/// upright until a script or test tilts it).
	/// </summary>
	public static class Input
	{
		public static List<string> keys = new List<string>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration = new Vector3(0, -1, 0);

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static bool GetKeyDown(string name)
		{
			return keys.Contains(name);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320;
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName = "none";
	}

	/// <summary>
	/// Keeps the engine's side of a call: the URL opened, whether Quit was called.
	/// </summary>
	public static class Application
	{
		public static string openedURL;
		public static bool quitCalled;

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		public static void Quit()
		{
			quitCalled = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			Console.WriteLine("ray " + start + " " + dir);
		}
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static int loadedScene = -1;

		public static void LoadScene(int sceneBuildIndex)
		{
			loadedScene = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI
{
}
