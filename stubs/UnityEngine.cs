// Stand-in for the Unity engine, which is not here: objects, components, messages, time, invokes,
// coroutines, scenes and PlayerPrefs, with no rendering, sound output or collision detection.
// Engine is the host's side: it lays out scenes through Build and runs frames.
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

		/// <summary>
		/// This stub checks only for null; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object o) { return (object)o != null; }

		/// <summary>
		/// This stub clones only GameObjects, copies their components shallowly and ignores
		/// rotation; Unity clones any object and applies the rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.components.Clear ();
			foreach (var c in source.components)
				clone.components.Add (c.CopyTo (clone));
			clone.transform = clone.GetComponent<Transform> ();
			clone.transform.position = position;
			clone.Wake ();
			return clone;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (var g in Engine.objects)
				if (g.activeSelf)
					foreach (var c in g.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		/// <summary>
		/// This stub returns the same as activeSelf, since its objects have no parents; Unity also
		/// requires every parent to be active.
		/// </summary>
		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Wake ();
			else if (!Engine.loading)
				foreach (var b in components.OfType<Behaviour> ().ToArray ())
					if (b.awoken && b.enabled)
						b.Send ("OnDisable");
		}

		internal void Wake ()
		{
			if (!Engine.loading)
				foreach (var b in components.OfType<Behaviour> ().ToArray ())
					b.Wake ();
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (active && !Engine.loading && c is Behaviour)
				((Behaviour)c).Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		/// <summary>
		/// This stub searches only this object; Unity also searches its children.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component { return GetComponent<T> (); }

		public static GameObject Find (string name) { return Engine.objects.Find (g => g.active && g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.Find (g => g.active && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component CopyTo (GameObject owner)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.name = owner.name;
			var b = c as Behaviour;
			if (b != null)
				b.awoken = b.started = false;
			return c;
		}

		// A message, found by name, public or private; an exception is logged as Unity does.
		internal object Send (string message, params object[] args)
		{
			var m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke (this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log (e.InnerException);
				return null;
			}
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeSelf)
					Send (value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake ()
		{
			if (!awoken)
			{
				awoken = true;
				Send ("Awake");
			}
			if (on)
				Send ("OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.calls.Add (new Engine.Call { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke () { Engine.calls.RemoveAll (c => c.target == this && c.method != null); }

		public void StartCoroutine (string methodName) { Engine.Resume (this, Send (methodName) as IEnumerator); }

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// This stub always returns world +z, whatever the rotation; in Unity it follows the
		/// transform's rotation.
		/// </summary>
		public Vector3 forward { get { return new Vector3 (0, 0, 1); } }
	}

	/// <summary>
	/// This stub has no gravity, drag or collisions, so only added force and velocity move the
	/// body; Unity applies gravity by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		internal Vector3 force;
		public void AddForce (Vector3 force) { this.force = this.force + force; }
	}

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				var g = Engine.objects.Find (o => o.activeSelf && o.tag == "MainCamera" && o.GetComponent<Camera> () != null);
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void Play () { Sound (clip); }
		public void PlayOneShot (AudioClip clip) { Sound (clip); }
		public void PlayOneShot (AudioClip clip, float volumeScale) { Sound (clip); }

		void Sound (AudioClip clip)
		{
			if (!mute && AudioListener.volume > 0)
				Console.WriteLine ("sound: " + (clip ? clip.name : name));
		}
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Material : Object { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// This stub uses the default struct, not Unity's identity rotation with w = 1.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion ();
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class AudioListener { public static float volume = 1; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class RenderSettings { public static Material skybox; }
	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	/// <summary>
	/// This stub defines only five keys, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { Escape, P, O, I, U }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// This stub holds only ints in memory for one run; Unity also stores floats and strings
		/// and keeps them between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> store = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { int v; return store.TryGetValue (key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { store[key] = value; }
		public static void DeleteAll () { store.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Array.IndexOf (Engine.Levels, loadedLevelName); } }
		/// <summary>
		/// This stub always returns false; Unity gives true when running in the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel (string name) { Engine.pending = name; }
		public static void LoadLevel (int index) { Engine.pending = Engine.Levels[index]; }
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.loadingAsync = new AsyncOperation { scene = name }; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal string scene;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's side of the engine: the build list, the action that lays out a scene, and frames of 0.02 s.
	/// </summary>
	public static class Engine
	{
		public static string[] Levels;
		public static Action<string> Build;
		public static IReadOnlyDictionary<string, int> Prefs { get { return PlayerPrefs.store; } }

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> calls = new List<Call> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static bool loading;
		internal static string pending;
		internal static AsyncOperation loadingAsync;
		internal static double now;

		public static void Press (KeyCode key) { keys.Add (key); }

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / 0.02); i > 0; i--)
				Frame ();
		}

		public static void Load (string name)
		{
			objects.Clear ();
			calls.Clear ();
			pending = null;
			Application.loadedLevelName = name;
			loading = true;
			Build (name);
			loading = false;
			foreach (var g in objects.ToArray ())
				if (g.activeSelf)
					g.Wake ();
			Console.WriteLine ("scene: " + name);
		}

		internal static void Resume (MonoBehaviour target, IEnumerator routine)
		{
			if (routine != null && routine.MoveNext ())
			{
				var wait = routine.Current as WaitForSeconds;
				calls.Add (new Call { target = target, routine = routine, due = now + (wait == null ? 0 : wait.seconds) });
			}
		}

		static void Broadcast (string message, bool start)
		{
			foreach (var g in objects.ToArray ())
				foreach (var b in g.components.OfType<Behaviour> ().ToArray ())
					if (g.activeSelf && b.enabled && b.awoken && b.started != start)
					{
						b.started = true;
						b.Send (message);
					}
		}

		static void Frame ()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			Broadcast ("Start", true);
			Broadcast ("FixedUpdate", false);
			foreach (var g in objects.ToArray ())
				foreach (var r in g.components.OfType<Rigidbody> ())
					if (g.activeSelf)
					{
						r.velocity = r.velocity + r.force * (Time.deltaTime / r.mass);
						r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
						r.force = new Vector3 ();
					}
			Broadcast ("Update", false);
			foreach (var c in calls.OrderBy (c => c.due).ToArray ())
				if (c.due <= now + 1e-4 && calls.Remove (c))
				{
					if (c.routine != null)
						Resume (c.target, c.routine);
					else
					{
						if (c.rate > 0)
							calls.Add (new Call { target = c.target, method = c.method, due = c.due + c.rate, rate = c.rate });
						c.target.Send (c.method);
					}
				}
			Broadcast ("LateUpdate", false);
			keys.Clear ();
			if (loadingAsync != null && loadingAsync.progress < 0.9f)
				loadingAsync.progress = 0.9f;
			else if (loadingAsync != null)
			{
				var op = loadingAsync;
				loadingAsync = null;
				Load (op.scene);
				op.isDone = true;
				op.progress = 1;
			}
			if (pending != null)
				Load (pending);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public float fillAmount = 1; public Sprite sprite; }
	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

/// <summary>
/// Stand-in for the camera's motion blur image effect: only enabled is used.
/// </summary>
public class MotionBlur : UnityEngine.MonoBehaviour { }
