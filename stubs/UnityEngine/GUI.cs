// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine). Nothing is drawn: windows, groups
// and scroll views move the origin of what they hold, a button is pressed when a touch ends inside it
// (GUI coordinates, y down from the top of the screen), and a label keeps the text it last showed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return new[] { label }.Concat(customStyles).FirstOrDefault(s => s.name == styleName);
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>Host side: the text of the last label shown.</summary>
		public static string lastLabel;
		static readonly Stack<Vector2> origins = new Stack<Vector2>();
		static Vector2 origin;

		static void Begin(float x, float y)
		{
			origins.Push(origin);
			origin = new Vector2(origin.x + x, origin.y + y);
		}

		static void End() { origin = origins.Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Begin(clientRect.x, clientRect.y);
			func(id);
			End();
			return clientRect;
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style) { Begin(position.x, position.y); }
		public static void EndGroup() { End(); }

		/// <summary>The scroll position is held between the start and the end of the content.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height));
			Begin(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() { End(); }

		public static void Label(Rect position, string text, GUIStyle style) { lastLabel = text; }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			return Input.touches.Any(t => t.phase == TouchPhase.Ended && onScreen.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}
}
