// Stand-in for Unity's device side: touches, camera, animator, materials, sounds, saved settings and
// links. A plain replacement: what would be heard or opened is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved
	}


	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}


	public static class Input
	{
		/// <summary>
		/// This frame's touches, set by the start.
		/// </summary>
		public static Touch[] touches = new Touch[0];
	}


	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Select(item => item.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
		}
	}


	public class Animator : Behaviour
	{
		internal string lastTrigger;

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}
	}


	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}


	public class Renderer : Component
	{
		public Material material;
	}


	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + gameObject.name + " plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("sound: " + gameObject.name + " stops");
		}
	}


	/// <summary>
	/// Kept in memory; Save writes them to PlayerPrefs.txt in the working folder, which is read back on first use.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
					{
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
		}
	}


	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}
	}
}
