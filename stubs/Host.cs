// Stand-in for the Unity engine's player loop and services (namespace UnityEngine): time, input,
// level loading, saved preferences and the GUI button, and Host, the small class with which the
// example and the tests play the engine's part: a fresh scene, prefabs, frames, keys, GUI taps and
// the contacts that the physics engine would report. Not the engine; saved preferences live in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return Host.tapped == text;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate;
		public static bool quitRequested;

		// The objects of the level go at the end of the frame, all but those kept by DontDestroyOnLoad.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.levelLoading = true;
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class SystemInfo
	{
		public static readonly string deviceUniqueIdentifier = File.Exists("/etc/machine-id")
			? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T unset)
		{
			return values.TryGetValue(key, out object value) && value is T found ? found : unset;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string tapped;
		internal static bool levelLoading;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IReadOnlyList<GameObject> Scene { get { return scene; } }

		// An empty scene, as at the start of the game; saved preferences stay.
		public static void NewScene()
		{
			scene.Clear();
			routines.Clear();
			keys.Clear();
			tapped = null;
			levelLoading = false;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			Application.quitRequested = false;
		}

		// An object kept out of the scene: its scripts don't run, and its clones join the scene.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			Leave(prefab);
			return prefab;
		}

		public static void Press(KeyCode key) { keys.Add(key); }

		// The GUI button with this text reads as tapped in the next frame's OnGUI.
		public static void Tap(string text) { tapped = text; }

		// The physics engine's report that the two objects' enabled colliders met.
		public static void Contact(GameObject a, GameObject b)
		{
			Collider colliderA = Hitbox(a), colliderB = Hitbox(b);
			if (colliderA == null || colliderB == null)
				return;
			a.SendMessage("OnTriggerEnter", colliderB, SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnTriggerEnter", colliderA, SendMessageOptions.DontRequireReceiver);
		}

		// Runs frames of the given length: Awake, Start, FixedUpdate, physics, Update, coroutines
		// and invokes, OnGUI, then what was destroyed or unloaded leaves the scene.
		public static void Step(float seconds, int frames = 1)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				Time.deltaTime = seconds * Time.timeScale;
				List<Routine> waiting = routines.ToList();
				Wake();
				Each("FixedUpdate");
				foreach (Rigidbody body in scene.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				Each("Update");
				foreach (Routine routine in waiting)
				{
					if (routine.owner != null && !routine.owner.gameObject.inScene)
						routines.Remove(routine);
					else if ((routine.wait -= Time.deltaTime) <= 1e-4f && !Advance(routine))
						routines.Remove(routine);
				}
				Each("OnGUI");
				foreach (GameObject gone in scene.Where(g => g.destroyed || levelLoading && !g.kept).ToList())
					Leave(gone);
				levelLoading = false;
				keys.Clear();
				tapped = null;
			}
		}

		static void Wake()
		{
			for (bool woken = true; woken; )
			{
				woken = false;
				foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken).ToList())
				{
					script.awoken = woken = true;
					Call(script, "Awake");
					Call(script, "OnEnable");
				}
				foreach (MonoBehaviour script in Scripts().Where(s => s.awoken && !s.started && s.enabled).ToList())
				{
					script.started = woken = true;
					Call(script, "Start");
				}
			}
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.started && s.enabled).ToList())
				Call(script, message);
		}

		static void Leave(GameObject gone)
		{
			gone.inScene = false;
			scene.Remove(gone);
			foreach (Transform child in gone.transform.children)
				Leave(child.gameObject);
		}

		static Collider Hitbox(GameObject g)
		{
			return g.inScene ? g.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;
		}

		internal static MethodInfo Method(object target, string name)
		{
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		// Calls the script's method by name, with the value when the method takes one.
		internal static object Call(MonoBehaviour script, string name, object value = null)
		{
			MethodInfo method = Method(script, name);
			object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
			return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs the coroutine to its first yield; null waits a frame, WaitForSeconds scaled time.
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (body != null && Advance(routine))
				routines.Add(routine);
		}

		static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
			return true;
		}

		internal static IEnumerator Later(float time, Action action, float repeatRate = 0)
		{
			yield return new WaitForSeconds(time);
			action();
			while (repeatRate > 0)
			{
				yield return new WaitForSeconds(repeatRate);
				action();
			}
		}

		// A copy of the object, its children and their components, whose references to any of
		// them point at the copies; it joins the scene active as the original was.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject clone = Copy(original, copies);
			foreach (Component component in copies.Values.OfType<Component>())
			{
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(component);
						if (value is Array array)
						{
							array = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++)
								if (array.GetValue(i) != null && copies.TryGetValue(array.GetValue(i), out object copy))
									array.SetValue(copy, i);
							field.SetValue(component, array);
						}
						else if (value is ICollection)
							field.SetValue(component, Activator.CreateInstance(value.GetType(), value));
						else if (value != null && copies.TryGetValue(value, out object copy))
							field.SetValue(component, copy);
					}
				}
			}
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<object, object> copies)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.SetActive(original.activeSelf);
			copies[original] = clone;
			copies[original.transform] = clone.transform;
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)component.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour script)
					script.awoken = script.started = false;
				clone.components.Add(copy);
				copies[component] = copy;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copies).transform.parent = clone.transform;
			return clone;
		}
	}
}
