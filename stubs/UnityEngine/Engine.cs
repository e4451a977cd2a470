// Part of the stand-in for the Unity engine: the player loop that the engine would run, one frame a
// step at a fixed Time.deltaTime; the input of the next frame; the host's list of scenes; and what a
// player would see and hear, kept for the example and the tests. It decides nothing of a game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Drawing {
	public bool button;
	public string content;
	public Rect rect;
	public float alpha;
	internal int depth;

	public override string ToString() {
		return (button ? "button \"" : "texture \"") + content + "\" at " + rect + (button ? "" : " alpha " + alpha.ToString("0.##", CultureInfo.InvariantCulture));
	}
}

public static class Engine {
	public static List<GameObject> Objects = new List<GameObject>();
	public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
	// Clips played, objects shown or hidden, messages printed and levels loaded, in order.
	public static List<string> Log = new List<string>();
	// Each button and texture of the last frame, back to front.
	public static List<Drawing> Drawn = new List<Drawing>();
	internal static string pending;
	static List<KeyValuePair<double, IEnumerator>> routines = new List<KeyValuePair<double, IEnumerator>>();
	static double now;

	public static void Load(string level) {
		Log.Add("loaded " + level);
		Objects.Clear();
		routines.Clear();
		Drawn.Clear();
		pending = null;
		Action build;
		if (Scenes.TryGetValue(level, out build)) build();
		StartAll();
	}

	public static void Play(float seconds) {
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Step();
	}

	public static void Step() {
		StartAll();
		Send("FixedUpdate");
		Send("Update");
		foreach (KeyValuePair<double, IEnumerator> r in routines.ToArray()) {
			if (now < r.Key - 0.0001) continue;
			routines.Remove(r);
			Run(r.Value);
		}
		Drawn = new List<Drawing>();
		foreach (MonoBehaviour b in Behaviours()) {
			if (!b.gameObject.active) continue;
			GUI.matrix = Matrix4x4.Make(1, 1, 1, 0, 0);
			GUI.color = new Color { a = 1 };
			GUI.depth = 0;
			Call(b, "OnGUI");
		}
		Drawn = Drawn.OrderByDescending(d => d.depth).ToList();
		Input.keys.Clear();
		Input.click = null;
		Input.fingers = Input.fingers.Where(t => t.phase != TouchPhase.Ended).Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToList();
		now += Time.deltaTime;
		if (pending != null) Load(pending);
	}

	public static void Press(KeyCode key) { Input.keys.Add(key); }

	public static void Click(float x, float y) { Input.click = new Vector2(x, y); }

	public static void TouchDown(float x, float y) { Input.fingers.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }); }

	// Lifts the finger held at that point.
	public static void TouchUp(float x, float y) {
		Input.fingers.RemoveAll(t => t.position.x == x && t.position.y == y);
		Input.fingers.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
	}

	internal static void Run(IEnumerator routine) {
		if (!routine.MoveNext()) return;
		WaitForSeconds wait = routine.Current as WaitForSeconds;
		routines.Add(new KeyValuePair<double, IEnumerator>(now + (wait == null ? 0 : wait.seconds), routine));
	}

	internal static void Call(Component component, string message) {
		MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	static List<MonoBehaviour> Behaviours() { return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

	static void StartAll() {
		foreach (MonoBehaviour b in Behaviours()) {
			if (!b.gameObject.active || b.started) continue;
			b.started = true;
			Call(b, "Start");
		}
	}

	static void Send(string message) {
		foreach (MonoBehaviour b in Behaviours()) if (b.gameObject.active) Call(b, message);
	}
}

}
