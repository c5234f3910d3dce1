// Stand-in for the Unity engine: the engine's state, which the host drives. GUI stands in for the
// renderer: what OnGUI draws is kept in a list that the host reads and clears.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class Time {
	public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
	internal static List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();
	internal static void After(float seconds, Action action) => due.Add(new KeyValuePair<float, Action>(time + seconds, action));
	/// <summary>Host call: one frame of step seconds, scaled by timeScale; the invokes and coroutines that fall due run.</summary>
	public static void Advance(float step) {
		deltaTime = step * timeScale;
		time += deltaTime;
		timeSinceLevelLoad += deltaTime;
		for (int i; (i = due.FindIndex(d => d.Key <= time)) >= 0; ) {
			Action action = due[i].Value;
			due.RemoveAt(i);
			action();
		}
	}
}

public static class Screen { public static int width = 800, height = 480; }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public struct Touch { public int fingerId; public TouchPhase phase; public Vector2 position; }

/// <summary>Fed by the host. An axis that the Input Manager doesn't define throws, as in the engine.</summary>
public static class Input {
	public static Touch[] touches = new Touch[0];
	public static Vector3 acceleration;
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static int touchCount => touches.Length;
	public static Touch GetTouch(int index) => touches[index];
	public static float GetAxis(string axisName) => axes[axisName];
}

public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter }
public class GUIStyleState { public Color textColor; public Texture2D background; }
public class GUIStyle {
	public Font font;
	public int fontSize;
	public TextAnchor alignment;
	public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
}
public class GUISkin { public GUIStyle label = new GUIStyle(), button = new GUIStyle(); }

public static class GUI {
	/// <summary>One thing drawn: a label's or button's text, or a texture.</summary>
	public class Drawn { public string text; public Texture image; public Rect rect; public Color color, textColor; public Matrix4x4 matrix; }
	public static List<Drawn> drawn = new List<Drawn>();
	/// <summary>Set by the host: a click in GUI coordinates, taken by the first Button drawn over it.</summary>
	public static Vector2? click;
	public static Color color = Color.white;
	public static Matrix4x4 matrix = Matrix4x4.identity;
	public static GUISkin skin = new GUISkin();
	public static void DrawTexture(Rect position, Texture image) => Draw(position, null, image, color);
	public static void Label(Rect position, string text) => Draw(position, text, null, skin.label.normal.textColor);
	public static bool Button(Rect position, string text) {
		Draw(position, text, null, skin.button.normal.textColor);
		if (!click.HasValue || !position.Contains(click.Value)) return false;
		click = null;
		return true;
	}
	static void Draw(Rect rect, string text, Texture image, Color textColor) =>
		drawn.Add(new Drawn { rect = rect, text = text, image = image, color = color, textColor = textColor, matrix = matrix });
}

public static class GUIUtility {
	public static void RotateAroundPivot(float angle, Vector2 pivot) {
		float c = (float)Math.Cos(angle * Math.PI / 180), s = (float)Math.Sin(angle * Math.PI / 180);
		GUI.matrix = new Matrix4x4 { m00 = c, m01 = -s, m03 = pivot.x - c * pivot.x + s * pivot.y,
			m10 = s, m11 = c, m13 = pivot.y - s * pivot.x - c * pivot.y } * GUI.matrix;
	}
}

public static class AudioListener { public static float volume = 1; }

public static class Application {
	public static string loadedLevelName;
	/// <summary>Loads a level: the old level's objects, invokes and coroutines go, and its clock starts again.</summary>
	public static void LoadLevel(string name) {
		loadedLevelName = name;
		GameObject.level.Clear();
		Time.due.Clear();
		Time.timeSinceLevelLoad = 0;
	}
}

public static class PlayerPrefs {
	static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Physics {
	/// <summary>Set by the host: the height of the flat ground that rays hit.</summary>
	public static float groundHeight;
	/// <summary>Casts along a unit direction; it hits the ground within distance.</summary>
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
		float along = direction.y < 0 ? (origin.y - groundHeight) / -direction.y : -1;
		hitInfo = new RaycastHit { point = origin + direction * along };
		return along >= 0 && along <= distance;
	}
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
