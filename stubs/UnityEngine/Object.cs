// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour.
// No native engine behind them; the loop in Engine.cs calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		public string name;
		internal bool destroyed;

		/// <summary>Gone at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>A copy of a GameObject with copies of its components and children, placed there, active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and a component throws on the cast. Unity
			// copies the component's object and returns the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always active here, while Unity's copy keeps the original's own active
			// state.
			copy.SetActive(true);
			return copy;
		}

		/// <summary>The components of type T on active objects, in the order the objects were made.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		/// <summary>False for null or destroyed, as Unity's objects test.</summary>
		public static implicit operator bool(Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		internal void Renew()
		{
			id = ++lastId;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live = true;//Whether its components have been told it is active
		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// Any string is accepted here. Unity throws when the tag is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>The old name for activeInHierarchy.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (live)
				Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Calls the named method, private ones included, on each script of an active object; a method without a parameter still gets it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!live)
				return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(script, methodName, value);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = parent != null && activeSelf, live = false };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Where(c => c is not Transform)) {
				Component clone = (Component)component.Clone();
				clone.Renew();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
					script.awoken = script.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		internal object Clone()
		{
			return MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour script && gameObject != null && gameObject.live)
					Engine.Call(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
