// Stand-in for the Unity engine's player loop, time, screen and input (UnityEngine). Host is not
// Unity's: it is the host's side, which the example and the tests call to run frames, give touches
// and load scenes, as the engine and the phone would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float resumeAt; public int frame; }

		/// <summary>
		/// Runs one frame with the given touches: Awake, then Start, once for each component of an
		/// active object; then Update, coroutines and OnGUI. Time then moves on by Time.deltaTime and
		/// the frame's input is cleared.
		/// </summary>
		public static void Frame(params Touch[] touches)
		{
			Input.touches = touches;
			frameCount++;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken)) Awake(b);
			foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
			{
				b.started = true;
				if (Call(b, "Start", out object result) && result is IEnumerator steps)
				{
					Routine routine = new Routine { owner = b, steps = steps };
					routines.Add(routine);
					Step(routine);
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update", out _);
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.gameObject.activeSelf && r.frame < frameCount && Time.time >= r.resumeAt) Step(r);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "OnGUI", out _);
			Time.time += Time.deltaTime;
			Input.touches = new Touch[0];
			Input.mouseButtonDown = false;
			Input.keyDown = KeyCode.None;
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", out _);
		}

		/// <summary>Drops the scene's objects but those kept by DontDestroyOnLoad.</summary>
		public static void NewScene()
		{
			objects.RemoveAll(o => !o.kept);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
		}

		/// <summary>Drops every object and returns the engine's state to a new start.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Screen.width = 1280;
			Screen.height = 800;
			Input.mousePositionSet = new Vector3(0, 0, 0);
			Application.platform = RuntimePlatform.Android;
			Application.loadedLevel = -1;
			Application.openedURL = null;
			Application.quitRequested = false;
			AudioListener.pause = false;
			PlayerPrefs.DeleteAll();
			Resources.assets.Clear();
			AndroidJavaObject.calls.Clear();
			GUI.lastLabel = null;
		}

		/// <summary>The behaviours of active objects, each checked again as it is reached.</summary>
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject o in objects.ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
					if (o.activeSelf && objects.Contains(o)) yield return b;
		}

		static void Step(Routine r)
		{
			r.frame = frameCount;
			if (!r.steps.MoveNext()) { routines.Remove(r); return; }
			r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}

		/// <summary>Calls a method without parameters by name, as the engine's messages do.</summary>
		internal static bool Call(object target, string methodName, out object result)
		{
			result = null;
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return false;
			try { result = method.Invoke(target, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
		public Touch(TouchPhase phase, Vector2 position) : this() { this.phase = phase; this.position = position; }
	}

	/// <summary>Input of the current frame, set by the host; the mouse follows the first touch.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		public static Vector3 mousePositionSet;
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return touches.Length > 0 ? touches[0].position : mousePositionSet; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}
}
