// A plain stand-in for the Unity engine, not Unity: only the engine members that the scripts in src/
// call, each doing its plain work, so that they build and run here. The player loop, the input of a
// frame and the record of what a player sees and hears are in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

public class Object {
	public string name;
}

public class Texture2D : Object {
}

public class AudioClip : Object {
}

public class GUISkin : Object {
}

public struct Vector2 {
	public float x;
	public float y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}

	public static Vector2 zero { get { return new Vector2(0, 0); } }

	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y); }
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
}

public struct Color {
	public float a;
}

public struct Rect {
	public float x;
	public float y;
	public float width;
	public float height;

	public Rect(float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height); }
}

public struct Matrix4x4 {
	float[,] m;

	internal static Matrix4x4 Make(float sx, float sy, float sz, float tx, float ty) {
		Matrix4x4 r = new Matrix4x4();
		r.m = new float[4, 4];
		r.m[0, 0] = sx;
		r.m[1, 1] = sy;
		r.m[2, 2] = sz;
		r.m[3, 3] = 1;
		r.m[0, 3] = tx;
		r.m[1, 3] = ty;
		return r;
	}

	public static Matrix4x4 Scale(Vector3 v) { return Make(v.x, v.y, v.z, 0, 0); }

	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
		Matrix4x4 r = new Matrix4x4();
		r.m = new float[4, 4];
		for (int i = 0; i < 4; i++)
			for (int j = 0; j < 4; j++)
				for (int k = 0; k < 4; k++) r.m[i, j] += a.m[i, k] * b.m[k, j];
		return r;
	}

	internal Vector2 MultiplyPoint(float x, float y) { return new Vector2(m[0, 0] * x + m[0, 1] * y + m[0, 3], m[1, 0] * x + m[1, 1] * y + m[1, 3]); }
}

public static class Mathf {
	public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
}

/// <summary>
/// A fixed, settable 0.02 here; Unity's deltaTime is read-only and measures each frame, so every
/// frame in this stub lasts exactly 0.02 s.
/// </summary>
public static class Time {
	public static float deltaTime = 0.02f;
}

/// <summary>
/// Settable fields starting at 800x480 here; Unity's Screen.width and height are read-only and
/// report the real display.
/// </summary>
public static class Screen {
	public static int width = 800;
	public static int height = 480;
}

public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>
/// Only Escape is defined, where Unity's KeyCode names every key.
/// </summary>
public enum KeyCode { Escape }

public enum TouchPhase { Began, Stationary, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	public static bool multiTouchEnabled;
	internal static List<KeyCode> keys = new List<KeyCode>();
	internal static List<Touch> fingers = new List<Touch>();
	internal static Vector2? click;

	public static Touch[] touches { get { return fingers.ToArray(); } }
	public static int touchCount { get { return fingers.Count; } }

	public static Touch GetTouch(int index) { return fingers[index]; }

	public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
}

public class Transform {
	public Vector3 localScale = new Vector3(1, 1, 1);
}

public class AudioSource {
	public float volume = 1;

	public void PlayOneShot(AudioClip clip) { Engine.Log.Add("played " + clip.name); }
}

public class GameObject : Object {
	public bool active = true;
	public Transform transform = new Transform();
	public AudioSource audio = new AudioSource();
	public List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		Engine.Objects.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		Engine.Call(component, "Awake");
		return component;
	}

	public void SetActiveRecursively(bool state) {
		if (active != state) Engine.Log.Add((state ? "shown " : "hidden ") + name);
		active = state;
	}
}

public class Component {
	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
}

public class MonoBehaviour : Component {
	internal bool started;

	public AudioSource audio { get { return gameObject.audio; } }

	public static void print(object message) { Engine.Log.Add("printed " + message); }

	/// <summary>
	/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
}

public class GUITexture : Component {
	public Rect pixelInset;

	/// <summary>
	/// The screen rectangle is pixelInset alone in this stub; Unity also places a GUITexture by its
	/// transform position.
	/// </summary>
	public Rect GetScreenRect() { return pixelInset; }

	public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
}

public static class GUI {
	public static Matrix4x4 matrix;
	public static Color color;
	public static int depth;
	public static GUISkin skin;

	static Rect OnScreen(Rect r) {
		Vector2 a = matrix.MultiplyPoint(r.x, r.y);
		Vector2 b = matrix.MultiplyPoint(r.x + r.width, r.y + r.height);
		return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
	}

	public static bool Button(Rect position, string text) {
		Rect r = OnScreen(position);
		Engine.Drawn.Add(new Drawing { button = true, content = text, rect = r, depth = depth });
		return Input.click.HasValue && r.Contains(Input.click.Value);
	}

	public static bool Button(Rect position, Texture2D image) { return Button(position, image.name); }

	public static void DrawTexture(Rect position, Texture2D image) {
		Engine.Drawn.Add(new Drawing { content = image.name, rect = OnScreen(position), alpha = color.a, depth = depth });
	}
}

public static class GUIUtility {
	public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) {
		GUI.matrix = Matrix4x4.Make(1, 1, 1, pivotPoint.x, pivotPoint.y) * Matrix4x4.Scale(new Vector3(scale.x, scale.y, 1)) * Matrix4x4.Make(1, 1, 1, -pivotPoint.x, -pivotPoint.y) * GUI.matrix;
	}
}

public static class Application {
	public static void LoadLevel(string name) { Engine.pending = name; }
}

}
