// Stand-in for the Unity engine's player loop. The host (example/ or tests/) runs it one frame at a time:
// Start once, then FixedUpdate, the physics step, Update, due invokes and OnGUI, then Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Forgets every object and starts the clock, the input and the GUI record anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			Time.Reset();
			Input.Reset();
			GUI.drawn.Clear();
			Physics.contacts.Clear();
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.enabled && script.gameObject.live) {
					script.started = true;
					Call(script, "Start");
				}
			Each("FixedUpdate");
			Physics.Step(deltaTime);
			Each("Update");
			foreach (Invoke invoke in invokes.ToArray())
				if (invoke.due <= Time.now && invokes.Contains(invoke) && invoke.target.gameObject.live) {
					invoke.due += invoke.rate;
					Call(invoke.target, invoke.method);
				}
			GUI.Begin();
			Each("OnGUI");
			foreach (Object obj in destroyQueue.ToArray())
				Remove(obj);
			destroyQueue.Clear();
			Input.EndFrame();
		}

		static MonoBehaviour[] Scripts()
		{
			return Object.FindObjectsOfType<MonoBehaviour>();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.enabled && script.gameObject.live)
					Call(script, method);
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject gameObject) {
				MarkDestroyed(gameObject.transform);
				Refresh(gameObject);
				gameObject.transform.parent = null;
				objects.RemoveAll(o => o.destroyed);
			} else if (obj is Component component && component.gameObject.components.Remove(component)) {
				component.destroyed = true;
				if (component is MonoBehaviour script && script.enabled && component.gameObject.live)
					Call(script, "OnDisable");
			}
		}

		static void MarkDestroyed(Transform transform)
		{
			transform.gameObject.destroyed = true;
			foreach (Transform child in transform.children)
				MarkDestroyed(child);
		}

		/// <summary>Tells the scripts of this object and its children that they became active (Awake, OnEnable) or stopped (OnDisable).</summary>
		internal static void Refresh(GameObject gameObject)
		{
			bool now = gameObject.activeInHierarchy;
			if (now != gameObject.live) {
				gameObject.live = now;
				foreach (Component component in gameObject.components.ToArray())
					if (now)
						Wake(component);
					else if (component is MonoBehaviour script && script.enabled)
						Call(script, "OnDisable");
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Wake(Component component)
		{
			if (component is not MonoBehaviour script)
				return;
			if (!script.awoken) {
				script.awoken = true;
				Call(script, "Awake");
			}
			if (script.enabled)
				Call(script, "OnEnable");
		}

		/// <summary>Calls a script's method by name, private ones included, as Unity does.</summary>
		internal static void Call(MonoBehaviour target, string method, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				methods[(type, method)] = found;
			}
			if (found != null)
				found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
