// Stand-in for the Unity engine's scene objects, scripts, coroutines and frame loop: a plain
// replacement with only the members that src/ calls, and Engine, the step that the start and the
// tests run in place of Unity's player loop. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones a GameObject with its place only: the particle prefabs that src/ clones are blank.
		public static T Instantiate<T>(T original) where T : Object
		{
			Transform source = ((GameObject)(Object)original).transform;
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = source.position;
			clone.transform.rotation = source.rotation;
			return (T)(Object)clone;
		}
	}


	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}


	public class Behaviour : Component
	{
		public bool enabled = true;
	}


	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine(string methodName)
		{
			IEnumerator body = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
			Engine.Run(new Engine.Routine { owner = this, name = methodName, body = body });
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
		}

		// Calls a message such as Start or OnTriggerEnter by name, private ones included, as the engine does.
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}


	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// The script wakes when it is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// The object's and its active children's, skipping inactive ones.
		public T[] GetComponentsInChildren<T>()
		{
			if (!activeSelf)
			{
				return new T[0];
			}
			return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}


	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}


	/// <summary>
	/// The frame loop: each Step is 0.02 s of game time.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator body;
			internal int resumeAt;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static int steps;

		/// <summary>
		/// Drops the scene and its coroutines, before another scene is built.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
		}

		/// <summary>
		/// Start for new scripts, FixedUpdate, the physics and trigger test, due coroutines, LateUpdate.
		/// </summary>
		public static void Step()
		{
			steps++;
			foreach (MonoBehaviour behaviour in Behaviours(objects))
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			Send("FixedUpdate");
			foreach (GameObject item in objects.Where(item => item.activeInHierarchy).ToArray())
			{
				item.GetComponent<Rigidbody>()?.Move();
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.resumeAt <= steps && routines.Contains(routine))
				{
					Run(routine);
				}
			}
			Send("LateUpdate");
		}

		// A coroutine runs up to its next yield; a WaitForSeconds resumes it once that game time has passed.
		internal static void Run(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = steps + Math.Max(1, wait == null ? 1 : (int)Math.Ceiling(wait.seconds / (double)Time.deltaTime - 0.001));
			if (!routines.Contains(routine))
			{
				routines.Add(routine);
			}
		}

		internal static MonoBehaviour[] Behaviours(IEnumerable<GameObject> items)
		{
			return items.Where(item => item.activeInHierarchy).SelectMany(item => item.components.OfType<MonoBehaviour>()).Where(behaviour => behaviour.enabled).ToArray();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours(objects))
			{
				behaviour.Send(message);
			}
		}
	}
}
