// Stand-in for the Unity engine's player: screen, time, input, immediate-mode GUI, stored prefs,
// scenes and assets, and the loop that calls the scripts each frame. Host is the side the engine
// keeps to itself; the example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { UpArrow, DownArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	// Pixels with y up; the host sets what is held each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static bool heldBefore;

		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => mouseHeld && !heldBefore;
		public static bool GetMouseButtonUp(int button) => !mouseHeld && heldBefore;
		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// GUI coordinates have y down from the top. What was drawn in the last frame stays in drawn.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<(Rect rect, string text, Texture texture, float rotation)> drawn = new List<(Rect, string, Texture, float)>();

		// True in the frame a click ends inside the button.
		public static bool Button(Rect position, string text)
		{
			Draw(position, text, null);
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void Label(Rect position, string text, GUIStyle style) => Draw(position, text, null);
		public static void DrawTexture(Rect position, Texture image) => Draw(position, null, image);
		static void Draw(Rect r, string text, Texture image) => drawn.Add((r, text, image, Mathf.Atan2(matrix.m10, matrix.m00) * Mathf.Rad2Deg));
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float c = MathF.Cos(angle * Mathf.Deg2Rad), s = MathF.Sin(angle * Mathf.Deg2Rad);
			var m = GUI.matrix;
			GUI.matrix = new Matrix4x4
			{
				m00 = c * m.m00 - s * m.m10, m01 = c * m.m01 - s * m.m11, m03 = c * m.m03 - s * m.m13 + pivot.x - c * pivot.x + s * pivot.y,
				m10 = s * m.m00 + c * m.m10, m11 = s * m.m01 + c * m.m11, m13 = s * m.m03 + c * m.m13 + pivot.y - s * pivot.x - c * pivot.y,
			};
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isEditor => false;
		internal static string next;

		// Takes effect when the frame ends.
		public static void LoadLevel(string name) => next = name;
	}

	public static class Resources
	{
		public static Object Load(string path) => Host.assets.GetValueOrDefault(path);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Host
	{
		internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static bool building;
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<(IEnumerator routine, float at, int frame)> routines = new List<(IEnumerator, float, int)>();
		static int frame;

		// The builder makes the scene's objects each time the scene is loaded.
		public static void Scene(string name, Action build) => scenes[name] = build;

		// Builds an asset for Resources.Load; it is kept out of the scene, and nothing in it wakes.
		public static void Asset(string name, Func<Object> build)
		{
			int count = GameObject.scene.Count;
			building = true;
			assets[name] = build();
			building = false;
			GameObject.scene.RemoveRange(count, GameObject.scene.Count - count);
		}

		// A scene asked for during a frame, or before it, is loaded when the frame ends.
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
				Load();
			}
		}

		static void Load()
		{
			if (Application.next == null)
				return;
			Application.loadedLevelName = Application.next;
			Application.next = null;
			GameObject.scene.Clear();
			routines.Clear();
			building = true;
			scenes.GetValueOrDefault(Application.loadedLevelName)?.Invoke();
			building = false;
			foreach (var b in Behaviours())
				Call(b, "Awake");
		}

		static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			Each("Start", true);
			Each("Update");
			foreach (var r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.at)
				{
					routines.Remove(r);
					Run(r.routine);
				}
			GUI.drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			Each("OnGUI");
			Input.heldBefore = Input.mouseHeld;
		}

		static List<MonoBehaviour> Behaviours() => GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		// On active objects only; Start once for each behaviour, the rest once it has started.
		static void Each(string method, bool starting = false)
		{
			foreach (var b in Behaviours())
				if (b.gameObject.activeInHierarchy && b.started != starting)
				{
					b.started = true;
					Call(b, method);
				}
		}

		// Runs the coroutine to its next yield, and waits there for the time or the next frame.
		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time, frame));
		}

		internal static void Call(object target, string method, object value = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
