// Stand-in for Unity's engine (UnityEngine), not Unity itself: the values, components and static services
// that the game's scripts in src/ call, doing the plain work that they expect of them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		/// <summary>
		/// A zero vector gives NaN components in this stub, unlike Unity, which returns the zero
		/// vector when the length is too small.
		/// </summary>
		public Vector3 normalized => this * (1f / MathF.Sqrt(x * x + y * y + z * z));
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1f, 0f, 0f);
		public static Color green => new Color(0f, 1f, 0f);
		public static Color blue => new Color(0f, 0f, 1f);
		public static Color magenta => new Color(1f, 0f, 1f);
		public static Color white => new Color(1f, 1f, 1f);
		public static Color clear => new Color(0f, 0f, 0f, 0f);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Time
	{
		public static float timeScale = 1f, deltaTime;
	}

	// Set by the host for one frame: a button pressed in that frame is both held and down.
	public static class Input
	{
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	// Kept in a file, one key=value a line, so that what is saved outlasts the run.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		static void Save(string key, IFormattable value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString(null, CultureInfo.InvariantCulture);
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>
		/// Ints and floats share one key here, so GetInt truncates a float saved under the key (2.7
		/// gives 2), unlike Unity, which keeps the two types apart.
		/// </summary>
		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key) => float.Parse(Load().GetValueOrDefault(key, "0"), CultureInfo.InvariantCulture);
		public static void SetInt(string key, int value) { Save(key, value); }
		public static void SetFloat(string key, float value) { Save(key, value); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static bool isQuitting;

		public static void Quit() { isQuitting = true; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		/// <summary>
		/// Nothing is heard in this stub: Play only logs the word sound and the clip's name, which
		/// the tests search for.
		/// </summary>
		public void Play() { Engine.log.Add("sound " + clip?.name); }
	}

	public class Camera : Behaviour { }

	public class Animation : Behaviour
	{
		public void Play() { Engine.log.Add("animation " + gameObject.name); }
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
	}
}
