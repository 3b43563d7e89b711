// Stand-in for the Unity engine: Time, Application, Screen, Resources and Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SystemLanguage { English }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Time
	{
		public static float timeScale = 1f;
		// Scaled: zero while the time scale is zero.
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		// Host-side: the last address that OpenURL was given.
		public static string lastURL { get; private set; }

		// There is no browser here: the address is printed and kept.
		public static void OpenURL(string url)
		{
			lastURL = url;
			Console.WriteLine("[browser] open " + url);
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		// Host-side: registers what Load returns for a path; each Instantiate of it builds a fresh copy.
		public static void Register(string path, Func<GameObject> build) { prefabs[path] = build; }

		public static Object Load(string path)
		{
			Func<GameObject> build;
			return prefabs.TryGetValue(path, out build) ? new Prefab { name = path, build = build } : null;
		}
	}

	public class Camera : Behaviour { }
}
