// Typed commands: the player's finger, keys and eyes. Each command runs frames and returns what
// it has to say; `show` prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static partial class Host
{
	/// <summary>
	/// Index into Player.log of the first entry Show has not printed yet. Show advances it, so each
	/// log line is printed once, and Boot sets it back to 0.
	/// </summary>
	static int shownLog;

	// Runs one command line; returns what it prints.
	public static string Run(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps
		// between runs, so "click  10   20" gives three tokens.
		string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "";
		try
		{
			switch (a[0])
			{
				case "show": return Show();
				case "click": return Click(a);
				case "hold": return Hold(a);
				case "drag": case "swipe": return Drag(a);
				case "key": return Key(a[1]);
				// Takes the raw trimmed line after its first four characters, so inner spaces
				// survive: "type  hi there" types "hi there".
				case "type": return TypeText(line.Trim().Substring(4).TrimStart());
				case "wait": Wait(a.Length > 1 ? a[1] : "1"); return "";
				case "help": return Usage;
			}
			return "unknown command: " + a[0] + "\n" + Usage;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Bad numbers, missing arguments and Find's ArgumentException come back as text, so
			// the loop in Main keeps reading; other exceptions still propagate.
			return "error: " + e.Message;
		}
	}

	public const string Usage =
		"commands: show | click X Y | click NAME [N] | hold X Y SECONDS | hold NAME SECONDS | drag X1 Y1 X2 Y2 |\n" +
		"          key F12|Escape|Return|Backspace|A..Z | type TEXT | wait SECONDS | wait Nf (frames) | help\n" +
		"  NAME is a drawn control's texture name (or its end after the last '/'), or a label's text; N picks among several.";

	/// <summary>
	/// Invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Waits seconds (of frames at the fixed step) or "Nf" frames, input pending included.
	public static void Wait(string s)
	{
		// "3f" steps exactly three frames; any other text is read as seconds and passed to
		// Player.Run.
		if (s.EndsWith("f")) { int n = int.Parse(s.TrimEnd('f')); for (int i = 0; i < n; i++) Player.Step(); }
		else Player.Run(F(s));
	}

	/// <summary>
	/// Steps frames until no input is pending, so queued presses and keys have been consumed before
	/// a command reports.
	/// </summary>
	static void Flush() { while (Player.pendingInput > 0) Player.Step(); }

	// A drawn element by its texture or text: exact, then by the end of its texture name.
	static GuiDraw Find(string name, int index)
	{
		// Exact image or text matches come first, and the suffix rule after '/' or '_' is tried
		// only when there are none. Buttons and text fields then win over plain draws, so a label
		// and a button with the same text resolve to the button. index is zero-based.
		List<GuiDraw> d = GUI.draws.Where(g => g.image == name || g.text == name).ToList();
		if (d.Count == 0) d = GUI.draws.Where(g => g.image != null && (g.image.EndsWith("/" + name) || g.image.EndsWith("_" + name))).ToList();
		if (d.Count == 0) throw new ArgumentException("nothing drawn named " + name);
		List<GuiDraw> buttons = d.Where(g => g.kind.Contains("button") || g.kind.StartsWith("textfield")).ToList();
		if (buttons.Count > 0) d = buttons;
		if (index >= d.Count) throw new ArgumentException(name + " is drawn " + d.Count + " times");
		return d[index];
	}

	static Vector2 Point(string[] a, int at, out int next)
	{
		float x;
		// Two tokens, the first numeric, form a coordinate pair; a lone number with nothing after
		// it falls through and is looked up as a name.
		if (float.TryParse(a[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && a.Length > at + 1)
		{
			next = at + 2;
			return new Vector2(x, F(a[at + 1]));
		}
		int index = 0;
		next = at + 1;
		Vector2 model;
		// A named 3D object the camera sees wins over a drawn control of the same name.
		if (ModelPoint(a[at], out model)) return model;
		// Only click reads a trailing N, because hold's next token is its seconds. "click OK 1"
		// picks the second OK and sets next to 3.
		if (a.Length > at + 1 && int.TryParse(a[at + 1], out index) && a[0] == "click") next++;
		else index = 0;
		return Find(a[at], index).rect.center;
	}

	// A 3D model the camera sees (a world on world select), by its object's name.
	static bool ModelPoint(string name, out Vector2 p)
	{
		p = Vector2.zero;
		GameObject go = GameObject.Find(name), cam = GameObject.FindGameObjectWithTag("MainCamera");
		if (go == null || go.collider == null || cam == null || cam.camera == null) return false;
		Vector3 s = cam.camera.WorldToScreenPoint(go.collider.bounds.center);
		// WorldToScreenPoint's y grows upward and GUI y grows downward, so y is flipped to match
		// the draw rects.
		p = new Vector2(s.x, Screen.height - s.y);
		return true;
	}

	static string Models()
	{
		StringBuilder sb = new StringBuilder();
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
		if (cam == null || cam.camera == null || !cam.camera.enabled) return "";
		foreach (GameObject go in Player.SceneObjects(false))
		{
			Vector2 p;
			// Lists only the models whose projected point lies inside the screen.
			if (go.collider != null && ModelPoint(go.name, out p) && p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height)
				sb.AppendLine("  model " + go.name + " at " + p);
		}
		return sb.ToString();
	}

	static string Click(string[] a)
	{
		int next;
		Vector2 p = Point(a, 1, out next);
		Player.MouseDown(p);
		Player.MouseUp(p);
		Flush();
		// One more frame after the input is flushed lets the GUI react to the release.
		Player.Step();
		return "clicked " + p;
	}

	static string Hold(string[] a)
	{
		int next;
		Vector2 p = Point(a, 1, out next);
		float seconds = a.Length > next ? F(a[next]) : 1;
		Player.MouseDown(p);
		// Seconds become held frames, at least one: with a step of 0.02, 0.5 s gives 25 frames.
		int frames = Math.Max(1, (int)Math.Round(seconds / Player.frameStep));
		for (int i = 0; i < frames; i++) Player.MouseHold(p);
		Player.MouseUp(p);
		Flush();
		return "held " + p + " for " + seconds + " s";
	}

	static string Drag(string[] a)
	{
		Vector2 from = new Vector2(F(a[1]), F(a[2])), to = new Vector2(F(a[3]), F(a[4]));
		Player.MouseDown(from);
		// Ten hold positions, the last equal to the end: from (0,0) to (100,0) it holds at x 10,
		// 20 … 100.
		for (int i = 1; i <= 10; i++) Player.MouseHold(from + (to - from) * (i / 10f));
		Player.MouseUp(to);
		Flush();
		return "dragged " + from + " to " + to;
	}

	static string Key(string name)
	{
		// Parsing ignores case, so "escape" works. Letters carry their lowercase character and
		// other keys carry '\0': KeyCode.C gives 'a' + 2 = 'c'.
		KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		Player.KeyDown(k, k >= KeyCode.A && k <= KeyCode.Z ? (char)('a' + (k - KeyCode.A)) : '\0');
		Flush();
		Player.Step();
		return "key " + k;
	}

	static string TypeText(string text)
	{
		// Each character goes in as KeyCode.None carrying that char.
		foreach (char c in text) Player.KeyDown(KeyCode.None, c);
		Flush();
		return "typed " + text;
	}

	// The screen: the GUI draw list, the play field seen from above, and what was heard and
	// asked of the device since the last show.
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevelName + ", mode " + Config.currentMode + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + (Time.timeScale == 0 ? " (paused)" : ""));
		foreach (GuiDraw d in GUI.draws) sb.AppendLine("  " + d);
		string map = FieldMap();
		// The field map takes the place of the model list, which is shown only when FieldMap
		// returns null.
		sb.Append(map ?? Models());
		GameObject map2D = GameObject.FindGameObjectWithTag("Camera2D");
		if (map2D != null && map2D.camera != null && map2D.camera.enabled) sb.AppendLine("  2D map on: camera over (" + map2D.transform.position.x + ", " + map2D.transform.position.z + "), size " + map2D.camera.orthographicSize);
		for (; shownLog < Player.log.Count; shownLog++) sb.AppendLine("  > " + Player.log[shownLog]);
		return sb.ToString();
	}

	public static void Main(string[] args)
	{
		Boot();
		Console.WriteLine("started: scene " + Application.loadedLevelName + ". Type help for the commands.");
		string line;
		// Reads until end of input; empty results print nothing.
		while ((line = Console.ReadLine()) != null)
		{
			string r = Run(line);
			if (r.Length > 0) Console.WriteLine(r.TrimEnd());
		}
	}
}
