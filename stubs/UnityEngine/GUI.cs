// Stand-in for Unity's immediate-mode GUI (UnityEngine): each pass records its texts with their positions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUI
	{
		internal static List<string> texts = new List<string>();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 origin;

		public static GUISkin skin;
		public static int depth;

		/// <summary>Records the text at its place on screen, in GUI coordinates (origin top-left).</summary>
		internal static void Draw(Rect position, string text)
		{
			texts.Add(string.Format("{0},{1} {2}", origin.x + position.x, origin.y + position.y, text));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(position, text);
		}

		public static string TextArea(Rect position, string text)
		{
			Draw(position, text);
			return text;
		}

		/// <summary>True in the pass where a mouse press and its release both fell inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			Draw(position, text);
			return Engine.mouseUp && position.Contains(Engine.mouse.x - origin.x, Screen.height - Engine.mouse.y - origin.y);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup()
		{
			origin = groups.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			BeginGroup(position);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			EndGroup();
		}
	}

	public class GUILayout
	{
		public static void Label(string text)
		{
			GUI.texts.Add(text);
		}
	}
}
