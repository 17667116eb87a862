// Stand-in for the Unity engine: time, input, physics queries, cameras, screen, application,
// scene management, PlayerPrefs, Resources and the log. The host sets input and screen here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The fixed length of one frame of the stand-in's loop, in seconds.</summary>
		public static float step = 1f / 30f;
		public static float timeScale = 1f;
		public static float time, unscaledTime, deltaTime, unscaledDeltaTime;
		public static int frameCount;
		internal static float levelLoadTime;
		/// <summary>
		/// Setting fixedDeltaTime is ignored in this stub, and the value stays the frame step,
		/// unlike Unity, where it sets the physics step.
		/// </summary>
		public static float fixedDeltaTime { get { return step; } set { } }
		public static float fixedTime { get { return time; } }
		/// <summary>
		/// smoothDeltaTime is the raw deltaTime here, not smoothed over frames as in Unity.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		/// <summary>
		/// realtimeSinceStartup counts fixed frame steps here rather than wall-clock time as in
		/// Unity, so it moves only when frames run.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = step; unscaledTime += step;
			deltaTime = step * timeScale; time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; time = unscaledTime = deltaTime = unscaledDeltaTime = levelLoadTime = 0; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

	public static class Input
	{
		static readonly List<Vector2?> fingersNext = new List<Vector2?>();
		static readonly Dictionary<int, Vector2> fingersNow = new Dictionary<int, Vector2>();
		static Touch[] current = new Touch[0];
		static bool mouseNext, mouseNow, mouseDown, mouseUp;
		static Vector3 mouseNextPos, mouseLast;
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>(), keysPrev = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;

		/// <summary>Host: the fingers on the screen from the next frame on (none: lifted). A first finger also drives the mouse, as on a phone.</summary>
		public static void SetTouches(params Vector2[] positions)
		{
			fingersNext.Clear();
			foreach (var p in positions) fingersNext.Add(p);
			mouseNext = positions.Length > 0;
			if (positions.Length > 0) mouseNextPos = positions[0];
		}
		/// <summary>Host: one pointer pressed or not at a screen point (a touch and the left mouse button).</summary>
		public static void SetPointer(Vector2 position, bool pressed)
		{
			if (pressed) SetTouches(position); else { SetTouches(); mouseNextPos = position; }
		}
		public static void SetKey(KeyCode key, bool down) { if (down) keysNext.Add(key); else keysNext.Remove(key); }

		internal static void BeginFrame()
		{
			var touches = new List<Touch>();
			for (int i = 0; i < fingersNext.Count; i++)
			{
				var p = fingersNext[i].Value;
				Vector2 old;
				bool had = fingersNow.TryGetValue(i, out old);
				// Every touch reports a tapCount of 1 in this stub, while Unity counts repeated
				// taps.
				touches.Add(new Touch { fingerId = i, position = p, deltaPosition = had ? p - old : Vector2.zero, deltaTime = Time.deltaTime, tapCount = 1,
					phase = !had ? TouchPhase.Began : (p - old).sqrMagnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary });
			}
			foreach (var f in fingersNow)
				if (f.Key >= fingersNext.Count)
					touches.Add(new Touch { fingerId = f.Key, position = f.Value, phase = TouchPhase.Ended, tapCount = 1, deltaTime = Time.deltaTime });
			current = touches.ToArray();
			fingersNow.Clear();
			for (int i = 0; i < fingersNext.Count; i++) fingersNow[i] = fingersNext[i].Value;
			mouseLast = mousePosition;
			mousePosition = mouseNextPos;
			mouseDown = mouseNext && !mouseNow;
			mouseUp = !mouseNext && mouseNow;
			mouseNow = mouseNext;
			keysPrev.Clear(); foreach (var k in keysNow) keysPrev.Add(k);
			keysNow.Clear(); foreach (var k in keysNext) keysNow.Add(k);
		}
		internal static void EndFrame() { }
		internal static void Reset()
		{
			fingersNext.Clear(); fingersNow.Clear(); current = new Touch[0];
			mouseNext = mouseNow = mouseDown = mouseUp = false; mousePosition = mouseNextPos = mouseLast = Vector3.zero;
			keysNext.Clear(); keysNow.Clear(); keysPrev.Clear();
		}

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysPrev.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keysNow.Contains(key) && keysPrev.Contains(key); }
		/// <summary>"Mouse X"/"Mouse Y": the pointer's movement this frame, scaled as a mouse axis.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return (mousePosition.x - mouseLast.x) * 0.1f;
			if (axisName == "Mouse Y") return (mousePosition.y - mouseLast.y) * 0.1f;
			// Any other axis name gives 0 in this stub, even one that Unity would read from the
			// project's input settings.
			return 0f;
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static float dpi = 326f;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static int sleepTimeout;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application
	{
		static string dataDir;
		/// <summary>Editor play mode, so the scripts take their editor paths; a test may set it false.</summary>
		public static bool isEditor = true;
		public static bool isPlaying = true;
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform { get { return isEditor ? RuntimePlatform.LinuxEditor : RuntimePlatform.Android; } }
		public static string version = "1.0";
		/// <summary>The folder of PlayerPrefs and saved files: the setting GAME_DATA_DIR, else ./playerdata.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataDir == null) dataDir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "playerdata");
				Directory.CreateDirectory(dataDir);
				return dataDir;
			}
			set { dataDir = value; PlayerPrefs.Reload(); }
		}
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static readonly List<string> OpenedUrls = new List<string>();
		public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[OpenURL] " + url); }
		public static void LoadLevel(int index) { Engine.RequestScene(index, null); }
		public static void LoadLevel(string name) { int i = Engine.SceneIndex(name); if (i >= 0) Engine.RequestScene(i, null); }
		public static AsyncOperation LoadLevelAsync(int index) { var op = new AsyncOperation(); Engine.RequestScene(index, op); return op; }
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Engine.SceneIndex(name)); }
		public static bool quitRequested;
		public static void Quit() { quitRequested = true; PlayerPrefs.Save(); }
		internal static void Reset() { quitRequested = false; OpenedUrls.Clear(); loadedLevel = 0; loadedLevelName = ""; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>
		/// Debug lines and rays draw nothing in this stub.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>PlayerPrefs: a real store kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split('\t');
						if (p.Length < 3) continue;
						string key = Unescape(p[1]), val = Unescape(p[2]);
						values[key] = p[0] == "i" ? int.Parse(val, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(val, CultureInfo.InvariantCulture) : val;
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			return sb.ToString();
		}
		internal static void Reload() { values = null; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
	}

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes = new byte[0];
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; bytes = Encoding.UTF8.GetBytes(text); }
	}

	/// <summary>Text files under Resources/ beside the game's code come back as TextAsset; anything else is a prefab the host gave or a blank placeholder.</summary>
	public static class Resources
	{
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>Host: prefabs of the project's Resources folders by path, made by a scene builder; Load gives these before a blank.</summary>
		public static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();
		public static Object Load(string path, Type type)
		{
			Object prefab;
			if (Prefabs.TryGetValue(path, out prefab) && prefab && type.IsInstanceOfType(prefab)) return prefab;
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				foreach (var ext in new[] { ".txt", ".json", ".xml", ".bytes", ".csv", "" })
				{
					string file = Path.Combine(Folder, path + ext);
					if (File.Exists(file)) { var bytes = File.ReadAllBytes(file); return new TextAsset(Encoding.UTF8.GetString(bytes)) { name = Path.GetFileName(path), bytes = bytes }; }
				}
				if (type == typeof(TextAsset)) return null;
				type = typeof(GameObject);
			}
			// A path with nothing behind it gives a blank object of the asked type here (null only
			// for TextAsset), while Unity's Resources.Load gives null for a missing asset.
			string last = path.Split('/').Last();
			Engine.CreatingAsset = true;
			try { return Engine.Blank(type, last); }
			finally { Engine.CreatingAsset = false; }
		}
	}

	public class RenderSettings
	{
		public static float ambientIntensity = 1f;
		public static Color ambientLight = Color.white;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Application.LoadLevelAsync(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Application.LoadLevelAsync(sceneName); }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Application.loadedLevel, name = Application.loadedLevelName }; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Only imported by the scripts.</summary>
	internal static class Social { }
}
