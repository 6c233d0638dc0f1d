// Stand-in for Unity 4's immediate-mode GUI: nothing is drawn; GUI records what each OnGUI draws this
// frame (Box, Label, Button, DrawTexture), and a button is pressed when a touch of this frame ends
// inside its rect (GUI y from the top) while the frame's event is not used yet.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Font : Object { }

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class Event
	{
		internal bool used;

		public static Event current { get; private set; }

		public void Use() { used = true; }

		internal static void Reset() { current = new Event(); }
	}

	public static class GUIUtility
	{
		internal static float angle;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
	}

	/// <summary>One thing an OnGUI drew: its kind, its text or texture name, and its rect.</summary>
	public sealed class GUIRecord
	{
		public readonly string kind;
		public readonly string text;
		public readonly Rect rect;

		internal GUIRecord(string kind, string text, Rect rect) { this.kind = kind; this.text = text; this.rect = rect; }

		public override string ToString() { return kind + " \"" + text.Replace("\n", "\\n") + "\" " + rect; }
	}

	public static class GUI
	{
		public static readonly List<GUIRecord> Drawn = new List<GUIRecord>();

		public static GUISkin skin { get; set; }

		internal static void Reset()
		{
			Drawn.Clear();
			skin = null;
			BeginFrame();
		}

		internal static void BeginFrame()
		{
			Drawn.Clear();
			GUIUtility.angle = 0;
			Event.Reset();
		}

		static string Name(Texture t) { return t == null ? "(none)" : t.name; }

		public static void Box(Rect position, string text) { Drawn.Add(new GUIRecord("Box", text, position)); }

		public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add(new GUIRecord("Label", text, position)); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			Drawn.Add(new GUIRecord("DrawTexture", Name(image), position));
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, Name(image), style); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Drawn.Add(new GUIRecord("Button", text, position));
			if (Event.current.used) return false;
			foreach (Touch t in Input.touches)
			{
				if (t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return true;
			}
			return false;
		}
	}
}
