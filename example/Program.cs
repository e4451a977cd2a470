// The start: it plays the host's part that Unity and the stage's scene file would play. It builds the
// stage from the real classes of src/, registers it for "preload" and an empty scene for "Menu",
// begins with the stage, then plays the commands of standard input, one a line, and prints what
// happened in each. Every texture and clip is a blank placeholder with a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the stage by hand and drives it from text commands; each object made here joins
/// Engine.Objects in creation order, and Engine runs Start, Update and OnGUI in that order.
/// </summary>
public class Stage {

	/// <summary>
	/// The AddComponent used here calls Awake at once, before Build sets any field, so those fields
	/// are in place only by the time Start runs, after Build returns.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// Starts inactive, so Engine sends it no messages, and a later SetActiveRecursively(true) logs
	/// "shown" with its name.
	/// </summary>
	static GameObject Hidden(string name) {
		GameObject o = new GameObject(name);
		o.active = false;
		return o;
	}

	static Texture2D Art(string name) { return new Texture2D { name = name }; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static void Build() {
		GameState state = Add<GameState>("GameState");
		state.WinScreen = Hidden("WinScreen");
		state.LoseScreen = Hidden("LoseScreen");
		state.TimeOverScreen = Hidden("TimeOverScreen");
		state.WinSound = Clip("WinSound");
		state.Win2Sound = Clip("Win2Sound");
		state.DeadSound = Clip("DeadSound");
		state.Dead2Sound = Clip("Dead2Sound");
		state.BoSound = Clip("BoSound");

		GameStart start = Add<GameStart>("GameStart");
		start.countdown3 = Art("3");
		start.countdown2 = Art("2");
		start.progressBarEmpty = Art("ProgressBar");
		start.CollectSound = Clip("CollectSound");
		// Positions are centres in an 800x480 layout: the 1600x960 test finds this 120x120 button
		// at (680, 360, 240, 240), centred on (400, 240) doubled.
		start.Button1Pos = new Vector2(400, 240);
		start.Button1Size = new Vector2(120, 120);

		GameMenu menu = Add<GameMenu>("GameMenu");
		menu.MenuGui = Art("Menu");
		menu.RetryGui = Art("Retry");
		menu.NextGui = Art("Next");
		menu.ResumeGui = Art("Resume");
		menu.StartSkin = new GUISkin { name = "StartSkin" };
		menu.StartSkin2 = new GUISkin { name = "StartSkin2" };
		menu.Button1Pos = new Vector2(250, 400);
		menu.Button2Pos = new Vector2(400, 400);
		menu.Button3Pos = new Vector2(550, 400);
		menu.Button4Pos = new Vector2(400, 330);
		menu.Button5Pos = new Vector2(740, 30);
		menu.Button1Size = new Vector2(120, 60);
		menu.Button2Size = new Vector2(160, 60);
		menu.Button5Size = new Vector2(100, 40);

		GameButton pause = Add<GameButton>("GameButton");
		pause.PauseGui = Hidden("PauseGui");
		pause.PauseSound = Clip("PauseSound");
		// GUITexture hit tests here use pixelInset alone, so this button spans x 20 to 80 and y 10
		// to 50, and the test's touch at (40, 30) hits it.
		pause.RetryButton = Add<GUITexture>("PauseButton");
		pause.RetryButton.pixelInset = new Rect(20, 10, 60, 40);

		Hit hit = Add<Hit>("FireButton");
		hit.getGUI = hit.gameObject.AddComponent<GUITexture>();
		// Covers x 680 to 780 and y 380 to 460: the tests' touches at (700, 400) and (720, 420)
		// hit it, and (300, 200) misses.
		hit.getGUI.pixelInset = new Rect(680, 380, 100, 80);

		Add<Fade>("Fade").fadeOutTexture = Art("Black");
		Add<FailAn>("FailAn").transform.localScale = new Vector3(10, 10, 10);
		StartButton startButton = Add<StartButton>("StartButton");
		startButton.StartSkin = new GUISkin { name = "StartSkin" };
		startButton.Button1Pos = new Vector2(400, 60);
		Add<VectorDebugger>("VectorDebugger");
		for (int i = 1; i <= 3; i++) Add<Eemy>("Enemy" + i);
	}

	/// <summary>
	/// Registering again just overwrites both entries, so the tests call this repeatedly; Load
	/// clears objects, coroutines and drawings, runs the builder, then starts everything, while
	/// "Menu" builds nothing and leaves no objects.
	/// </summary>
	public static void Start() {
		Engine.Scenes["preload"] = Build;
		Engine.Scenes["Menu"] = delegate { };
		Engine.Load("preload");
	}

	/// <summary>
	/// Snapshots every public static field of every type in GameState's assembly as "Type.Field" to
	/// value; Main compares two snapshots to report what a command changed.
	/// </summary>
	static Dictionary<string, object> Statics() {
		Dictionary<string, object> values = new Dictionary<string, object>();
		foreach (Type type in typeof(GameState).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static)) values[type.Name + "." + field.Name] = field.GetValue(null);
		return values;
	}

	/// <summary>
	/// The text before the first '.' names the type and the rest names the field; only primitive
	/// public statics are set, parsed in the invariant culture, so "set GameState.AiTarget 3"
	/// stores the int 3, while an unknown name or a bad or out-of-range value returns false and
	/// changes nothing.
	/// </summary>
	static bool Set(string name, string value) {
		Type type = typeof(GameState).Assembly.GetType(name.Split('.')[0]);
		FieldInfo field = type == null ? null : type.GetField(name.Substring(name.IndexOf('.') + 1), BindingFlags.Public | BindingFlags.Static);
		if (field == null || !field.FieldType.IsPrimitive) return false;
		try {
			field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		} catch (Exception e) when (e is FormatException || e is OverflowException) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// "wait 1" runs Round(1 / 0.02) = 50 frames; key, touch, release and click queue input and
	/// step one frame so it is read; "show" activates the first object of that name without
	/// stepping; any other shape returns false.
	/// </summary>
	static bool Play(string[] w) {
		float x, y;
		KeyCode key;
		if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) Engine.Play(x);
		else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out key)) {
			Engine.Press(key);
			Engine.Step();
		}
		else if (w.Length == 2 && w[0] == "show" && Engine.Objects.Exists(o => o.name == w[1])) Engine.Objects.Find(o => o.name == w[1]).SetActiveRecursively(true);
		else if (w.Length == 3 && w[0] == "set") return Set(w[1], w[2]);
		else if (w.Length == 3 && (w[0] == "touch" || w[0] == "release" || w[0] == "click") && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			if (w[0] == "touch") Engine.TouchDown(x, y);
			if (w[0] == "release") Engine.TouchUp(x, y);
			if (w[0] == "click") Engine.Click(x, y);
			Engine.Step();
		}
		else return false;
		return true;
	}

	/// <summary>
	/// The first pass has no line and starts the stage; each later pass clears the log, acts, and
	/// prints what changed against its own snapshots, until standard input ends.
	/// </summary>
	static void Main() {
		string line = null;
		do {
			Dictionary<string, object> before = Statics();
			// Objects made during the pass, as after a level load, are not in this map, so they
			// report no scale change.
			Dictionary<GameObject, Vector3> scales = Engine.Objects.ToDictionary(o => o, o => o.transform.localScale);
			int ads = AdmobAdAndroid.Instance().InterstitialRequests;
			Engine.Log.Clear();
			if (line == null) Start();
			else {
				Console.WriteLine("> " + line);
				if (!Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine("can't read this line");
			}
			// GroupBy keeps first-seen order, so repeats of one entry print once with a count, as
			// "played PauseSound x2".
			foreach (IGrouping<string, string> e in Engine.Log.GroupBy(l => l)) Console.WriteLine(e.Count() > 1 ? e.Key + " x" + e.Count() : e.Key);
			for (int i = ads; i < AdmobAdAndroid.Instance().InterstitialRequests; i++) Console.WriteLine("interstitial ad asked for");
			foreach (GameObject o in Engine.Objects) if (scales.ContainsKey(o) && !scales[o].Equals(o.transform.localScale)) Console.WriteLine(o.name + " scale " + o.transform.localScale);
			foreach (KeyValuePair<string, object> v in Statics()) if (!object.Equals(before[v.Key], v.Value)) Console.WriteLine(v.Key + " = " + v.Value);
			// Holds only the last frame's drawings; "show" takes no step, so after it this list is
			// the previous frame's.
			foreach (Drawing d in Engine.Drawn) Console.WriteLine("  " + d);
		} while ((line = Console.ReadLine()) != null);
	}
}
