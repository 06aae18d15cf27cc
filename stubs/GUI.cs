// Stand-in for Unity's immediate-mode GUI and input (GUI, GUIStyle, GUIContent, Event, Input,
// Touch, KeyCode): each call is recorded so that a host can print what the screen shows, and the
// frame's input event reaches the controls as Unity 4 documents: Button on the mouse-up inside it,
// RepeatButton while the mouse is held inside it, TextField typing once it was clicked; a used
// event reaches no later control.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12,
		mouseDown = 0, mouseUp = 1, mouseMove = 2, mouseDrag = 3, keyDown = 4, keyUp = 5, repaint = 7, layout = 8, used = 12
	}
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Menu = 319, Mouse0 = 323
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}
	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public TextAnchor alignment;
		public FontStyle fontStyle;
		public int fontSize;
		public bool wordWrap, richText;
		public Font font;
		public Vector2 contentOffset;
		public float fixedWidth, fixedHeight;
		public RectOffset border = new RectOffset(), padding = new RectOffset(), margin = new RectOffset();
		public GUIStyle() { }
		/// <summary>
		/// This copies the state objects and offsets by reference, so a later change to one style's
		/// normal.textColor also shows in the other. It also leaves fixedWidth, fixedHeight,
		/// richText and margin at their defaults. Unity's copy constructor gives an independent
		/// style with every setting copied.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			normal = other.normal; hover = other.hover; active = other.active; focused = other.focused;
			alignment = other.alignment; fontStyle = other.fontStyle; fontSize = other.fontSize; wordWrap = other.wordWrap;
			font = other.font; contentOffset = other.contentOffset; border = other.border; padding = other.padding;
		}
		public static GUIStyle none { get { return new GUIStyle(); } }
	}
	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class Event
	{
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
		public Vector2 delta;
		public KeyCode keyCode;
		public char character;
		public int button;
		public int clickCount = 1;
		public static Event current;
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag; } }
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public void Use() { type = EventType.Used; }
	}

	// One drawn element, as the host prints it.
	public class GuiDraw
	{
		public string kind, image, text, owner;
		public Rect rect;
		public override string ToString()
		{
			string s = kind + " " + rect;
			if (!string.IsNullOrEmpty(image)) s += " [" + image + "]";
			if (!string.IsNullOrEmpty(text)) s += " \"" + text.Replace("\n", "\\n") + "\"";
			return s;
		}
	}

	public static class GUI
	{
		public static List<GuiDraw> draws = new List<GuiDraw>();
		/// <summary>
		/// These colours are kept but never applied to the recorded draws; in Unity they tint what
		/// GUI calls draw.
		/// </summary>
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		static Rect focusedField;
		static bool hasFocus;
		static string keyboardText = "";
		static bool fieldDrawn;

		internal static void Reset() { draws.Clear(); hasFocus = false; Event.current = new Event(); }
		internal static void BeginFrame()
		{
			draws.Clear();
			// The keyboard closes when its field was not drawn in the last frame.
			if (!fieldDrawn) hasFocus = false;
			fieldDrawn = false;
			Event.current = Input.FrameEvent();
			color = Color.white;
			enabled = true;
		}

		static string Name(Texture t) { return t == null ? null : t.name; }
		static void Record(string kind, Rect r, Texture image, string text)
		{
			draws.Add(new GuiDraw { kind = kind, rect = r, image = Name(image), text = text });
		}
		static Texture StyleImage(GUIStyle s) { return s == null ? null : s.normal.background; }

		public static void DrawTexture(Rect r, Texture t) { Record("texture", r, t, null); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { Record("texture", r, t, null); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alphaBlend) { Record("texture", r, t, null); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alphaBlend, float aspect) { Record("texture", r, t, null); }
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect coords) { Record("texture", r, t, null); }

		public static void Label(Rect r, string text) { Record("label", r, null, text); }
		public static void Label(Rect r, string text, GUIStyle s) { Record("label", r, StyleImage(s), text); }
		public static void Label(Rect r, Texture t) { Record("label", r, t, null); }
		public static void Label(Rect r, Texture t, GUIStyle s) { Record("label", r, t ?? StyleImage(s), null); }
		public static void Label(Rect r, GUIContent c) { Record("label", r, c.image, c.text); }
		public static void Label(Rect r, GUIContent c, GUIStyle s) { Record("label", r, c.image ?? StyleImage(s), c.text); }
		public static void Box(Rect r, string text) { Record("box", r, null, text); }
		public static void Box(Rect r, string text, GUIStyle s) { Record("box", r, StyleImage(s), text); }

		public static bool Button(Rect r, string text) { return ButtonAt(r, null, text); }
		public static bool Button(Rect r, string text, GUIStyle s) { return ButtonAt(r, StyleImage(s), text); }
		public static bool Button(Rect r, Texture t) { return ButtonAt(r, t, null); }
		public static bool Button(Rect r, Texture t, GUIStyle s) { return ButtonAt(r, t ?? StyleImage(s), null); }
		public static bool Button(Rect r, GUIContent c) { return ButtonAt(r, c.image, c.text); }
		public static bool Button(Rect r, GUIContent c, GUIStyle s) { return ButtonAt(r, c.image ?? StyleImage(s), c.text); }

		// A button takes the mouse-up inside it.
		static bool ButtonAt(Rect r, Texture image, string text)
		{
			Record("button", r, image, text);
			Event e = Event.current;
			// Any mouse-up inside the rectangle counts here, even when the press began elsewhere;
			// Unity's button fires only when the press also started on it.
			if (!enabled || e.type != EventType.MouseUp || !r.Contains(e.mousePosition)) return false;
			e.Use();
			return true;
		}

		public static bool RepeatButton(Rect r, string text) { return RepeatAt(r, null, text); }
		public static bool RepeatButton(Rect r, string text, GUIStyle s) { return RepeatAt(r, StyleImage(s), text); }
		public static bool RepeatButton(Rect r, Texture t) { return RepeatAt(r, t, null); }
		public static bool RepeatButton(Rect r, Texture t, GUIStyle s) { return RepeatAt(r, t ?? StyleImage(s), null); }
		public static bool RepeatButton(Rect r, GUIContent c, GUIStyle s) { return RepeatAt(r, c.image ?? StyleImage(s), c.text); }

		// A repeat button is true in every frame the mouse is held down inside it.
		static bool RepeatAt(Rect r, Texture image, string text)
		{
			Record("repeatbutton", r, image, text);
			Event e = Event.current;
			if (!enabled || e.type == EventType.Used || !Input.GetMouseButton(0) || !r.Contains(e.mousePosition)) return false;
			if (e.type == EventType.MouseDown || e.type == EventType.MouseDrag) e.Use();
			return true;
		}

		public static string TextField(Rect r, string text) { return Field(r, text, -1, null); }
		public static string TextField(Rect r, string text, int maxLength) { return Field(r, text, maxLength, null); }
		public static string TextField(Rect r, string text, GUIStyle s) { return Field(r, text, -1, s); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle s) { return Field(r, text, maxLength, s); }

		// A click gives the field the phone's keyboard, opened with the field's text. The keyboard
		// keeps its own text while the field has focus; typed characters edit that text, and the
		// field then shows it.
		static string Field(Rect r, string text, int maxLength, GUIStyle s)
		{
			Event e = Event.current;
			text = text ?? "";
			bool focused = hasFocus && focusedField == r;
			if (e.type == EventType.MouseDown)
			{
				if (r.Contains(e.mousePosition)) { if (!focused) keyboardText = text; focusedField = r; hasFocus = focused = true; e.Use(); }
				else if (focused) hasFocus = focused = false;
			}
			else if (e.type == EventType.KeyDown && focused)
			{
				if (e.keyCode == KeyCode.Backspace) { if (keyboardText.Length > 0) keyboardText = keyboardText.Substring(0, keyboardText.Length - 1); }
				else if (e.character >= ' ' && (maxLength < 0 || keyboardText.Length < maxLength)) keyboardText += e.character;
				text = keyboardText;
				e.Use();
			}
			fieldDrawn |= focused;
			Record(focused ? "textfield*" : "textfield", r, StyleImage(s), text);
			return text;
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
		public Font font;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, down, up;
		static Vector2 guiPos, lastGuiPos;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static KeyCode frameKey;
		static char frameChar;
		static bool moved, keyEvent;

		internal static void Reset() { held = down = up = moved = false; keysDown.Clear(); frameKey = KeyCode.None; }
		internal static void BeginFrame()
		{
			down = up = moved = false;
			lastGuiPos = guiPos;
			keysDown.Clear();
			frameKey = KeyCode.None;
			keyEvent = false;
		}
		// phase 0: press, 1: held (moving to the point), 2: release.
		internal static void SetMouse(Vector2 p, int phase)
		{
			guiPos = p;
			moved = p != lastGuiPos;
			if (phase == 0) { down = true; held = true; }
			else if (phase == 2) { up = true; held = false; }
		}
		internal static void SetKey(KeyCode k, char c) { keysDown.Add(k); frameKey = k; frameChar = c; keyEvent = true; }

		// The GUI event that this frame's input makes.
		internal static Event FrameEvent()
		{
			Event e = new Event { mousePosition = guiPos, delta = guiPos - lastGuiPos };
			if (down) e.type = EventType.MouseDown;
			else if (up) e.type = EventType.MouseUp;
			else if (held && moved) e.type = EventType.MouseDrag;
			else if (keyEvent) { e.type = EventType.KeyDown; e.keyCode = frameKey; e.character = frameChar; }
			return e;
		}

		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		/// <summary>
		/// True only in the frame the key is given, like GetKeyDown; Unity's GetKey stays true for
		/// every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode k) { return keysDown.Contains(k); }
		/// <summary>
		/// Always false here; Unity gives true in the frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode k) { return false; }
		/// <summary>
		/// Only the left button (0) is tracked here, so any other button gives false, unlike Unity,
		/// which reports each mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
		public static bool GetMouseButton(int b) { return b == 0 && (held || down); }
		public static bool anyKeyDown { get { return down || keysDown.Count > 0; } }
		// Screen coordinates: origin bottom-left.
		public static Vector3 mousePosition { get { return new Vector3(guiPos.x, Screen.height - guiPos.y, 0); } }
		/// <summary>
		/// Setting this changes nothing here, where the mouse gives at most one touch; in Unity it
		/// turns multi-touch handling on or off.
		/// </summary>
		public static bool multiTouchEnabled = true;
		// The mouse stands for one finger while it is down, and in the frame it lifts.
		public static int touchCount { get { return held || down || up ? 1 : 0; } }
		public static Touch GetTouch(int i)
		{
			if (i != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			Vector2 d = guiPos - lastGuiPos;
			TouchPhase ph = down ? TouchPhase.Began : up ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = mousePosition, deltaPosition = new Vector2(d.x, -d.y), deltaTime = Time.deltaTime, tapCount = 1, phase = ph };
		}
	}
}
