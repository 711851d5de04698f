// Stand-in for the Unity engine's platform services (UnityEngine): the log, PlayerPrefs in memory,
// Application, the audio listener and the Android bridge. The Android side is not here: each bridge
// call is logged and kept for the host to read, and returns the default value.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxEditor, Android, IPhonePlayer }

	/// <summary>Level loads, addresses and quits are logged and kept for the host, which loads scenes.</summary>
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel = -1;
		public static string openedURL;
		public static bool quitRequested;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Debug.Log("Application.LoadLevel " + index);
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("Application.OpenURL " + url);
		}

		public static void Quit()
		{
			quitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AndroidJavaObject
	{
		/// <summary>Host side: every call made, as "Class.method(arguments)".</summary>
		public static readonly List<string> calls = new List<string>();
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(ReturnType);
		}

		void Record(string methodName, object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")";
			calls.Add(call);
			Debug.Log("AndroidJavaObject " + call);
		}
	}
}
