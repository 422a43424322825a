// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): only the
// members the scripts call, plus Engine, the player loop that the start and the tests drive.
// No renderer and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The first component of that type on an active GameObject, else null.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.scene)
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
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
			Routine r = new Routine { owner = this, body = routine };
			if (r.Next())
				Routine.all.Add(r);
		}
	}

	class Routine
	{
		public static List<Routine> all = new List<Routine>();
		public MonoBehaviour owner;
		public IEnumerator body;
		public float wait;
		public bool done;

		// Runs the routine up to its next yield; false once it has ended.
		public bool Next()
		{
			try {
				if (!body.MoveNext())
					return false;
			} catch (Exception e) {
				Engine.Report(e);
				return false;
			}
			WaitForSeconds w = body.Current as WaitForSeconds;
			wait = w == null ? 0 : w.seconds;
			return true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value)
				foreach (Routine r in Routine.all.ToArray())
					if (r.owner.gameObject == this) {
						r.done = true;
						Routine.all.Remove(r);
					}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return string.Format("({0:f1}, {1:f1}, {2:f1})", x, y, z); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		Q rotation = Q.Identity;

		public Vector3 forward { get { return Turn(Vector3.forward); } }

		Vector3 Turn(Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation);
			return new Vector3(r.X, r.Y, r.Z);
		}

		// Degrees about the object's own axes, added to its facing.
		public void Rotate(float x, float y, float z)
		{
			const float rad = (float)Math.PI / 180;
			rotation = rotation * Q.CreateFromYawPitchRoll(y * rad, x * rad, z * rad);
		}

		// Turns the forward axis at the target, keeping the world's up.
		public void LookAt(Transform target)
		{
			double dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			if (dx == 0 && dy == 0 && dz == 0)
				return;
			rotation = Q.CreateFromYawPitchRoll((float)Math.Atan2(dx, dz), (float)-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)), 0);
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation)
		{
			position = position + Turn(translation);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// Keys held down during the current frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		// Keys held down during the frame before.
		public static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static int loadedLevel;
		// The scene asked for (a name or an index), until the start builds it.
		public static object levelToLoad;
		public static bool quitting;

		public static void LoadLevel(string name) { Load(name); }
		public static void LoadLevel(int index) { Load(index); }

		static void Load(object level)
		{
			Console.WriteLine("LoadLevel: " + level);
			levelToLoad = level;
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quitting = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("Sound: " + clip.name);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Canvas : Behaviour { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("Log: " + message); }
	}

	public class HideInInspector : Attribute { }

	/// <summary>
	/// The player loop: the scene's GameObjects, frames, and the messages Unity sends by name.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();

		// Empties the scene before another is built.
		public static void Clear()
		{
			foreach (Routine r in Routine.all)
				r.done = true;
			Routine.all.Clear();
			scene.Clear();
		}

		// One frame: Start once for new behaviours, then Update, then the coroutines.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<Routine> routines = new List<Routine>(Routine.all);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.enabled && b.gameObject.activeSelf) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && b.gameObject.activeSelf)
					Call(b, "Update");
			foreach (Routine r in routines) {
				if (r.done || (r.wait -= Time.deltaTime) > 0)
					continue;
				if (!r.Next()) {
					r.done = true;
					Routine.all.Remove(r);
				}
			}
			Input.heldBefore = new HashSet<KeyCode>(Input.held);
			Input.held.Clear();
		}

		// Sends a message such as OnTriggerEnter to every behaviour on the object.
		public static void Send(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Call(c, message, argument);
		}

		static void Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Invoke(m, target, args);
		}

		// Calls a script's method; its exception is written out and the frame goes on.
		public static void Invoke(MethodInfo method, object target, object[] args)
		{
			try {
				method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		internal static void Report(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

// The scripts import this namespace and use none of its types; one type makes it exist.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
