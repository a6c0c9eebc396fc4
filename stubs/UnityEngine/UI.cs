// Stand-in for Unity's engine (UnityEngine.UI and UnityEngine.SceneManagement), not Unity itself: the UI
// values and the scene loading that the game's scripts in src/ call.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static string[] names; // the build's scenes by index, set by the host
		internal static int active;

		// The scene is built at the frame's end, before the next frame.
		public static void LoadScene(int sceneBuildIndex) { Engine.pending = sceneBuildIndex; }
		public static void LoadScene(string sceneName) { LoadScene(Array.IndexOf(names, sceneName)); }
		public static Scene GetActiveScene() => new Scene { buildIndex = active, name = names[active] };
	}
}
