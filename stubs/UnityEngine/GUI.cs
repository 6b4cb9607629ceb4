// Stand-in for Unity's immediate-mode GUI: each control is recorded for the host (Engine.Drawn, design rects);
// Button is true in the frame of a click inside its scaled rect, RepeatButton while the mouse is held there.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle("label");
		public GUIStyle button = new GUIStyle("button");
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>Null gives the default skin.</summary>
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label \"" + text + "\"", position); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box " + style.name, position); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture " + image.name, position); }
		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		/// <summary>The click is used by the first button under it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button " + (text == "" ? style.name : "\"" + text + "\""), position);
			if (!Input.clicked || !Under(position))
				return false;
			Input.clicked = false;
			return true;
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Draw("RepeatButton " + style.name, position);
			return Input.held && Under(position);
		}

		static bool Under(Rect r)
		{
			Vector3 t = matrix.t, s = matrix.s;
			return new Rect(r.x * s.x + t.x, r.y * s.y + t.y, r.width * s.x, r.height * s.y).Contains(Input.mouseX, Input.mouseY);
		}

		static void Draw(string what, Rect position) { Engine.Drawn.Add(what + " " + position); }
	}
}
