// Stand-in for Unity's static services: Time, Debug, Input, Screen, Application, PlayerPrefs (kept in a
// plain text file), Resources, SceneManager, Physics2D, LayerMask, AudioListener and the yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return EngineLoop.FrameTime * timeScale; } }
		internal static void Advance()
		{
			frameCount++;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += EngineLoop.FrameTime;
		}
		internal static void Restart() { time = unscaledTime = timeSinceLevelLoad = 0f; frameCount = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public static class Input
	{
		// What the host sets for the next frame.
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static bool MouseDown, MouseUp, MouseHeld;
		public static Vector3 MousePoint;
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && MouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && MouseUp; }
		/// <summary>
		/// Only button 0 is tracked here, so any other button gives false, unlike Unity, which
		/// reads each mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
		public static Vector3 mousePosition { get { return MousePoint; } }
		public static float GetAxis(string axisName) { float v; return Axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// This is always an empty array here, so no touch is ever seen, unlike Unity on a touch
		/// screen.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, Landscape = LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get { return EngineLoop.LoadedScene; } }
		public static int loadedLevel { get { return EngineLoop.SceneOrder.IndexOf(EngineLoop.LoadedScene); } }
		public static void LoadLevel(string name) { EngineLoop.RequestLoad(name); }
		public static void LoadLevel(int index) { EngineLoop.RequestLoad(EngineLoop.SceneOrder[index]); }
	}

	public static class PlayerPrefs
	{
		// The file that keeps them between runs: lines of "KEY = 120" or "KEY = \"text\"".
		public static string FilePath;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void Load(string path)
		{
			FilePath = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq < 0) continue;
				string key = line.Substring(0, eq).Trim(), v = line.Substring(eq + 1).Trim();
				int i;
				if (v.Length >= 2 && v.StartsWith("\"") && v.EndsWith("\"")) values[key] = v.Substring(1, v.Length - 2);
				else if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
				else values[key] = float.Parse(v, CultureInfo.InvariantCulture);
			}
		}
		public static void Save()
		{
			if (FilePath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in values)
				lines.Add(p.Key + " = " + (p.Value is string ? "\"" + p.Value + "\"" : Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines(FilePath, lines);
		}
		public static IEnumerable<KeyValuePair<string, object>> All() { return values; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources
	{
		// The prefabs that the host made, by name.
		public static Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return Prefabs.TryGetValue(path, out o) ? o : null; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public struct LayerMask
	{
		// The host's layer table.
		public static Dictionary<string, int> Layers = new Dictionary<string, int> { { "Default", 0 } };
		public static int NameToLayer(string layerName) { int l; return Layers.TryGetValue(layerName, out l) ? l : -1; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// A segment test against the enabled BoxCollider2D boxes on the mask's layers; the nearest hit wins.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.MaxValue;
			// Only BoxCollider2D is tested and each box is taken as axis-aligned, ignoring the
			// transform's rotation, unlike Unity, which tests every Collider2D shape in its true
			// rotation.
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 c = box.transform.position + Vector3.Scale(box.transform.lossyScale, box.offset);
				Vector3 half = Vector3.Scale(box.transform.lossyScale, box.size) / 2f;
				float t0 = 0f, t1 = 1f;
				if (!Clip(start.x, end.x - start.x, c.x - Mathf.Abs(half.x), c.x + Mathf.Abs(half.x), ref t0, ref t1)) continue;
				if (!Clip(start.y, end.y - start.y, c.y - Mathf.Abs(half.y), c.y + Mathf.Abs(half.y), ref t0, ref t1)) continue;
				if (t0 < bestT) { bestT = t0; best = new RaycastHit2D { collider = box, point = start + (end - start) * t0 }; }
			}
			return best;
		}
		static bool Clip(float p, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9) return p >= min && p <= max;
			float a = (min - p) / d, b = (max - p) / d;
			if (a > b) { float s = a; a = b; b = s; }
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}
	public enum LoadSceneMode { Single }
	public static class SceneManager
	{
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static void LoadScene(string sceneName) { EngineLoop.RequestLoad(sceneName); }
		internal static void Loaded(string name, int index)
		{
			if (sceneLoaded != null) sceneLoaded(new Scene { name = name, buildIndex = index }, LoadSceneMode.Single);
		}
	}
}
