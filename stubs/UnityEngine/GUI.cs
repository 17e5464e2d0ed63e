// Stand-in for Unity's immediate-mode GUI (not Unity itself). It draws nothing: it keeps the text
// (or texture name) of each box, button and label drawn in the frame, readable from `drawn`, and
// makes the first button under the frame's click return true, group offsets added.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter, LowerRight }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle(); }
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		/// <summary>What was drawn in this frame, in order: texts and texture names.</summary>
		public static readonly List<string> drawn = new List<string>();

		static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		internal static void BeginFrame(Vector2? clickPoint)
		{
			drawn.Clear();
			groups.Clear();
			click = clickPoint;
		}

		static Vector2 Offset { get { return groups.Count > 0 ? groups.Peek() : new Vector2(0, 0); } }

		static void Draw(string text)
		{
			if (!string.IsNullOrEmpty(text))
				drawn.Add(text);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.box); }

		public static bool Button(Rect position, Texture2D image, GUIStyle style) { return Button(position, image.name, style); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw(text);
			var offset = Offset;
			if (click == null || !new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height).Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static void Box(Rect position, string text) { Draw(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw(text); }
		public static void Box(Rect position, Texture2D image, GUIStyle style) { Draw(image.name); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw(text); }
		public static void DrawTexture(Rect position, Texture2D image) { Draw(image.name); }

		public static void BeginGroup(Rect position)
		{
			var offset = Offset;
			groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
		}

		public static void EndGroup() { groups.Pop(); }
	}
}
