// A plain stand-in for the Unity engine: time, screen, input, immediate-mode GUI, saved settings and
// the few device and editor types the game's scripts name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Game time, advanced by deltaTime each frame.</summary>
		public static float time;
		public static float unscaledDeltaTime = 0.02f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { A, D, Escape }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The host sets this frame's input; the fields marked for one frame are cleared after it.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseDown, mouseHeld;
		/// <summary>Pixels from the bottom left.</summary>
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class iPhoneInput
	{
		public static Vector3 acceleration = new Vector3(0, 0, -1);
	}

	/// <summary>Draws nothing: it keeps what the last OnGUI pass drew, and a button is pressed in the
	/// frame of a left click inside its rect (GUI rects count from the top left).</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static List<(string what, Rect rect)> drawn = new List<(string, Rect)>();
		internal static bool clickUsed;

		public static void DrawTexture(Rect position, Texture image) => drawn.Add(("texture " + image?.name, position));
		public static bool Button(Rect position, string text) => Button(position, text, null);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image?.name, style);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add((string.Join(" ", new[] { "button", text, style?.name }.Where(s => !string.IsNullOrWhiteSpace(s))), position));
			bool pressed = !clickUsed && Input.mouseDown
				&& position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			clickUsed |= pressed;
			return pressed;
		}
	}

	/// <summary>Kept in a small text file in the working directory, a "key=value" line each.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";
		public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>The scene is swapped at the end of the frame.</summary>
		public static void LoadLevel(int index) => PlayerLoop.nextScene = index;
		public static void Quit() => PlayerLoop.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum AndroidActivityIndicatorStyle { DontShow }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class AndroidJavaObject { }
	public class AndroidJavaClass : AndroidJavaObject { }

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The host's builder for each scene index; each builds that scene's objects.</summary>
		public static List<Action> scenes = new List<Action>();
	}
}
