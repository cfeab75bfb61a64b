// Stand-in for Unity 4's UnityEngine (not Unity's code): objects, components and the script
// lifecycle, with only the members that src/ and stubs/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// False when null or destroyed, as Unity's objects test.
		/// </summary>
		public static implicit operator bool(Object target)
		{
			return target != null && !target.destroyed;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keep = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public GUIText guiText { get { return gameObject.guiText; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		internal bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		public void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		/// <summary>
		/// Counts down in scaled time; a negative rate fires once.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		/// <summary>
		/// Calls a method of the script by name, private ones too; what it throws is logged and
		/// the frame goes on. False when the script has no such method.
		/// </summary>
		internal bool Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null)
			{
				return false;
			}
			try
			{
				info.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled)
			{
				Call("OnEnable");
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		/// <summary>
		/// For the host, which fills inspector fields from them.
		/// </summary>
		public readonly List<Component> components = new List<Component>();

		public readonly Transform transform;

		internal bool self = true;

		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// The object's own flag, whatever its parents are.
		/// </summary>
		public bool active { get { return self; } }

		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool kept { get { return keep || (transform.parent != null && transform.parent.gameObject.kept); } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		/// <summary>
		/// A script added at run time wakes at once when its object is active; while a scene is
		/// being built, the engine wakes them all once it is built.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null)
			{
				Engine.scripts.Add(script);
				if (!Engine.loading && activeInHierarchy)
				{
					script.Enable();
				}
			}
			return component;
		}

		public void SetActive(bool value)
		{
			List<MonoBehaviour> before = Engine.scripts.FindAll(s => s.gameObject.activeInHierarchy);
			self = value;
			if (Engine.loading)
			{
				return;
			}
			foreach (MonoBehaviour script in Engine.scripts.ToArray())
			{
				bool now = script.gameObject.activeInHierarchy;
				if (now && !before.Contains(script))
				{
					script.Enable();
				}
				else if (!now && before.Contains(script) && script.enabled)
				{
					script.Call("OnDisable");
				}
			}
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.Call(methodName))
				{
					received = true;
				}
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}
}
