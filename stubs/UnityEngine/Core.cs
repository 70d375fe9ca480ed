// Stand-in for the Unity engine's services: Time, Random (seedable), PlayerPrefs (kept in a JSON file
// whose path the PLAYERPREFS_FILE setting gives), Debug (standard output), Application (OpenURL
// prints the URL), Screen, Input (keys pressed by the host), Resources (blank placeholders) and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static float sTimeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
		public static float timeScale
		{
			get { return sTimeScale; }
			set { sTimeScale = Math.Max(0f, value); }
		}
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();

		/// <summary>Seeds the generator, so that a run can be repeated.</summary>
		public static void InitState(int seed) { sRandom = new System.Random(seed); }

		/// <summary>A float in [min, max], both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)sRandom.NextDouble(); }
		/// <summary>An int in [min, max), the maximum excluded; min when the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> sData;
		static string sLoadedPath;

		/// <summary>The file that the PLAYERPREFS_FILE setting names, else PlayerPrefs.json here.</summary>
		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json"; }
		}

		static Dictionary<string, object> Data
		{
			get
			{
				if (sData == null || sLoadedPath != FilePath) Load();
				return sData;
			}
		}

		static void Load()
		{
			sLoadedPath = FilePath;
			sData = new Dictionary<string, object>();
			if (!File.Exists(sLoadedPath)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(sLoadedPath)))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					JsonElement v = p.Value;
					if (v.ValueKind == JsonValueKind.String) sData[p.Name] = v.GetString();
					else sData[p.Name] = v.GetInt32();
				}
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Data[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Data[key] = value; }
		public static void DeleteKey(string key) { Data.Remove(key); }
		public static void DeleteAll() { Data.Clear(); Save(); }

		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English, Japanese, Unknown }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>The host or a test sets it; the machine is taken to be online.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return lang == "en" ? SystemLanguage.English : (lang == "ja" ? SystemLanguage.Japanese : SystemLanguage.Unknown);
			}
		}

		/// <summary>Loads the scene at the end of this frame (Unity 4's scene loading).</summary>
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		/// <summary>Opens a page or store link; here the URL is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>The folder that the PERSISTENT_DATA_PATH setting names, else the current one.</summary>
		public static string persistentDataPath { get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "."; } }
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}

	public enum KeyCode { None, Escape, Return, Space }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> sDown = new HashSet<KeyCode>();
		internal static bool sMouseHeld, sMouseDown;
		public static bool GetKeyDown(KeyCode key) { return sDown.Contains(key); }

		/// <summary>The finger (mouse) in screen pixels; EngineHost.Touch moves it.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && sMouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sMouseDown; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

		/// <summary>
		/// The project's assets are not here: each path gives a blank placeholder prefab (kept, so that
		/// a path gives the same one each time) that carries whatever component is asked of it.
		/// </summary>
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (!sCache.TryGetValue(key, out Object o) || !o)
			{
				if (type == typeof(GameObject) || type == typeof(Object)) o = EngineHost.MakeBlank(path, null, false, null, 0);
				else o = (Object)Activator.CreateInstance(type);
				o.name = path;
				sCache[key] = o;
			}
			return o;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min;
		public readonly float max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
