// A plain stand-in of the Unity engine, which is on no registry: only the members that the
// scripts, SoundManager and the example call, and Engine.Frame, which plays the engine's loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;

		public string name;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destroys at once in this stub, whereas Unity delays the destruction until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy (Object o) => DestroyImmediate (o);

		public static void DestroyImmediate (Object o)
		{
			if (o) {
				o.Die ();
			}
		}

		// There is no scene loading here, so nothing is ever unloaded.
		public static void DontDestroyOnLoad (Object o) { }

		internal virtual void Die ()
		{
			destroyed = true;
			Call ("OnDestroy");
		}

		// Calls a method by name, public or private, as the engine calls its messages.
		internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			// Turning an object off calls no OnDisable here, unlike Unity, which calls it on each
			// enabled behaviour.
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling) {
				components.ForEach (c => c.Call ("OnEnable"));
			}
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			component.Call ("Awake");
			if (component && activeSelf) {
				component.Call ("OnEnable");
			}
			return component;
		}

		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeSelf);

		internal override void Die ()
		{
			base.Die ();
			all.Remove (this);
			components.ForEach (c => c.Die ());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();

		internal bool started;

		public void Invoke (string method, float delay) => invokes.Add ((this, method, Time.time + delay));

		/// <summary>
		/// Calls the method only on this component and does nothing if it is missing, whereas Unity
		/// calls it on every behaviour of the GameObject and logs an error when none has it.
		/// </summary>
		public void SendMessage (string method) => Call (method);
	}

	public static class Engine
	{
		// Runs one frame: Start before a behaviour's first Update, Update, then the invokes that fell due.
		public static void Frame (float seconds)
		{
			Time.time += seconds;
			foreach (var behaviour in GameObject.all.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ()) {
				if (behaviour && behaviour.gameObject.activeSelf) {
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Call ("Start");
					}
					behaviour.Call ("Update");
				}
			}
			foreach (var due in MonoBehaviour.invokes.Where (i => i.time <= Time.time).ToList ()) {
				MonoBehaviour.invokes.Remove (due);
				if (due.target) {
					due.target.Call (due.method);
				}
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static bool isPlaying { get; private set; } = true;

		public static void Quit () => isPlaying = false;
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();

		public static void SetInt (string key, int value) => Prefs [key] = value;

		public static int GetInt (string key) => Prefs.TryGetValue (key, out int value) ? value : 0;

		public static void Save () => File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		// There is no sound device: the clip's name is printed instead.
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("plays " + clip.name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component { }
}
