// Stand-in for the Unity engine's player loop. Host-side, not Unity API: the start builds the scene
// with Load, runs frames of a given real length with Frame and ends with Quit.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float EPSILON = 1e-4f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly List<Component> awaitingAwake = new List<Component>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static int building;
		internal static int frameCount;

		// Ends every object of the last scene and sets time back, so that a new scene starts clean.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			awaitingAwake.Clear();
			Resources.prefabs.Clear();
			Time.timeScale = 1f;
		}

		// Builds a scene; Awake runs once it is complete.
		public static void Load(Action build)
		{
			Build(() => { build(); return null; });
		}

		internal static GameObject Build(Func<GameObject> build)
		{
			building++;
			GameObject go;
			try { go = build(); }
			finally { building--; }
			if (building == 0)
			{
				Component[] ready = awaitingAwake.ToArray();
				awaitingAwake.Clear();
				foreach (Component c in ready) Invoke(c, "Awake", null);
			}
			return go;
		}

		/// <summary>
		/// Only Awake is sent here; Unity also sends OnEnable right after Awake to an enabled
		/// component.
		/// </summary>
		internal static void Created(Component c)
		{
			if (building > 0) awaitingAwake.Add(c);
			else Invoke(c, "Awake", null);
		}

		public static void Frame(float realSeconds)
		{
			frameCount++;
			Time.deltaTime = realSeconds * Time.timeScale;
			List<MonoBehaviour> behaviours = LiveBehaviours();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started || !b.enabled || b.destroyed) continue;
				b.started = true;
				Invoke(b, "Start", null);
			}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && !b.destroyed) Invoke(b, "Update", null);
			foreach (MonoBehaviour b in behaviours)
				if (!b.destroyed) b.RunCoroutines();
			// OnGUI runs once a frame here, while Unity calls it at least twice a frame, for
			// layout and repaint.
			GUILayout.BeginPass();
			foreach (MonoBehaviour b in behaviours)
				if (b.enabled && !b.destroyed) Invoke(b, "OnGUI", null);
			GUILayout.EndPass();
			Object[] doomed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in doomed) DestroyNow(o);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in LiveBehaviours()) Invoke(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here; Unity sends OnDestroy to a destroyed behaviour.
		/// </summary>
		private static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go is null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is Transform) DestroyNow(c.gameObject);
				return;
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent = null;
		}

		// A message method is found as Unity finds it: the most-derived declaration, at any visibility.
		internal static object Invoke(Component target, string name, object value)
		{
			Type type = target.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name) { method = m; break; }
				methods[(type, name)] = method;
			}
			if (method == null) return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				// The exception reaches the caller, whereas Unity logs an exception thrown in
				// Update or Start and goes on.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
