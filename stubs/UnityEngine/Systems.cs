// Stand-in for the Unity engine (not Unity itself): input, screen, application, camera, audio,
// animator, renderer, the named art and sound placeholders, and WWW over HttpClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { None, Space, Return, Escape, LeftAlt, Alpha1, Alpha2, Alpha3, W, A, S, D }

	// Set by the host for each frame.
	public static class Input
	{
		internal static readonly HashSet<string> heldKeys = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition = new Vector3(512, 384, 0);

		public static bool GetKey(string key) => heldKeys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButton(int button) => mouseHeld[button];
		public static bool GetMouseButtonDown(int button) => mouseDown[button];
		public static float GetAxis(string axis) => axes.TryGetValue(axis, out float v) ? v : 0;
		public static float GetAxisRaw(string axis) => GetAxis(axis);
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
		public static bool lockCursor;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class Application
	{
		public static string dataPath = ".";
		public static string loadedLevelName { get; internal set; } = "";
		// Loads at the end of the frame, through the level builder that the host registered.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.quitRequested = true;
	}

	public class Camera : Component
	{
		// Perspective from the camera's position and angles: 60 degree vertical view on a 1024x768
		// screen. Returns pixel x, pixel y and depth.
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 d = world - transform.position, e = transform.eulerAngles * (Mathf.PI / 180);
			// Undo yaw (y), then pitch (x), then roll (z), as Unity applies them in z, x, y order.
			float x1 = Mathf.Cos(e.y) * d.x - Mathf.Sin(e.y) * d.z, z1 = Mathf.Sin(e.y) * d.x + Mathf.Cos(e.y) * d.z;
			float y2 = Mathf.Cos(e.x) * d.y + Mathf.Sin(e.x) * z1, z2 = -Mathf.Sin(e.x) * d.y + Mathf.Cos(e.x) * z1;
			float x3 = Mathf.Cos(e.z) * x1 + Mathf.Sin(e.z) * y2, y3 = -Mathf.Sin(e.z) * x1 + Mathf.Cos(e.z) * y2;
			float focal = Screen.height / 2f / Mathf.Sin(Mathf.PI / 6) * Mathf.Cos(Mathf.PI / 6);
			return new Vector3(Screen.width / 2f + focal * x3 / z2, Screen.height / 2f + focal * y3 / z2, z2);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	// Records each play in Engine.sounds; there is no sound.
	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Engine.sounds.Add(name + ": " + clip?.name); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) => Engine.sounds.Add(name + ": " + oneShot?.name);
	}

	// Records the values it is given.
	public class Animator : Component
	{
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetInteger(string key, int value) => values[key] = value;
		public void SetBool(string key, bool value) => values[key] = value;
		public int GetInteger(string key) => values.TryGetValue(key, out object v) ? (int)v : 0;
		public bool GetBool(string key) => values.TryGetValue(key, out object v) && (bool)v;
		internal override Component CloneFor(GameObject owner) => new Animator { values = new Dictionary<string, object>(values) };
	}

	// A real HTTP GET; HttpClient goes through the http_proxy setting when it is set.
	public class WWW
	{
		readonly Task<string> request;
		string body, failure;

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler();
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			request = client.GetStringAsync(url);
		}

		public bool isDone => request.IsCompleted;
		public string text { get { Wait(); return body; } }
		public string error { get { Wait(); return failure; } }

		internal void Wait()
		{
			if (body != null || failure != null) return;
			try { body = request.GetAwaiter().GetResult(); }
			catch (Exception e) { failure = e.InnerException?.Message ?? e.Message; }
		}

		// Form URL encoding.
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
