// Stand-in for the Unity engine (not the engine): Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only the members that the game's scripts and the start use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		private static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object tests false and equals null, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Only prefabs from Resources.Load are instantiated here: each call builds a fresh copy.
		public static Object Instantiate(Object original)
		{
			Prefab prefab = original as Prefab;
			if (prefab == null) throw new ArgumentException("The Object you want to instantiate is null or not a prefab.");
			return Engine.Build(prefab.build);
		}

		// The object goes at the end of the frame, with its components, children, coroutines and tweens.
		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) Engine.destroyQueue.Add(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (Alive(c) && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	internal class Prefab : Object
	{
		internal Func<GameObject> build;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Created(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return (T)c;
			return null;
		}

		// Calls the method of that name on every component, at any visibility; the value goes only
		// to a method that takes one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Engine.Invoke(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool turnedOn = value && !isEnabled;
				isEnabled = value;
				if (turnedOn) Engine.Invoke(this, "OnEnable", null);
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		private class Coroutine
		{
			public string name;
			public IEnumerator routine;
			public float wait;
			public int startFrame;
		}

		private readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			StartCoroutine(methodName, (IEnumerator)Engine.Invoke(this, methodName, null));
		}

		public void StartCoroutine(IEnumerator routine) { StartCoroutine(null, routine); }

		private void StartCoroutine(string methodName, IEnumerator routine)
		{
			Coroutine co = new Coroutine { name = methodName, routine = routine, startFrame = Engine.frameCount };
			// Runs at once up to its first yield, as in Unity.
			if (Step(co)) coroutines.Add(co);
		}

		public void StopCoroutine(string methodName)
		{
			coroutines.RemoveAll(co => co.name == methodName);
		}

		private static bool Step(Coroutine co)
		{
			if (!co.routine.MoveNext()) return false;
			WaitForSeconds w = co.routine.Current as WaitForSeconds;
			co.wait = w == null ? 0f : w.seconds;
			return true;
		}

		// A wait started this frame counts from the next one; waits run in scaled time.
		internal void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.startFrame == Engine.frameCount || !coroutines.Contains(co)) continue;
				co.wait -= Time.deltaTime;
				if (co.wait > Engine.EPSILON) continue;
				co.startFrame = Engine.frameCount;
				if (!Step(co)) coroutines.Remove(co);
				if (destroyed) return;
			}
		}
	}
}
