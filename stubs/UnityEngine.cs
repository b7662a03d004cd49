// Stand-in for the Unity engine's objects and components (namespace UnityEngine): a plain
// replacement so that the game's scripts run here. It is not the engine; it holds only the members
// that src/ calls. The frame loop that drives them is Host, in Host.cs beside this file.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws InvalidCastException
		/// here, where Unity clones it.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Host.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Host.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The object leaves the scene at the end of the frame, or t seconds of scaled time later.
		public static void Destroy(Object obj, float t = 0)
		{
			// A component passed here throws InvalidCastException, where Unity would remove just
			// that component.
			GameObject target = (GameObject)obj;
			if (t > 0)
				Host.Run(null, Host.Later(t, () => target.destroyed = true));
			else
				target.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool inScene, kept, destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			inScene = true;
			Host.scene.Add(this);
		}

		public Transform transform { get; private set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Turning an object off calls no OnDisable here, unlike Unity; turning it on calls
		/// OnEnable only on scripts already awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => value && s.awoken).ToList())
				Host.Call(script, "OnEnable");
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			// Inactive children are included here, unlike Unity, whose default leaves them out.
			return transform.Tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				if (Host.Method(script, methodName) == null)
					continue;
				received = true;
				Host.Call(script, methodName, value);
			}
			// A missing receiver throws here, where Unity logs an error.
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new System.MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			// Only the object's own active flag and exact name are checked: a parent that is off
			// doesn't hide it and no path is parsed, unlike Unity.
			return Host.scene.FirstOrDefault(g => g.active && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the named method; an IEnumerator it returns goes on as a coroutine.
		public void StartCoroutine(string methodName)
		{
			Host.Run(this, (IEnumerator)Host.Call(this, methodName));
		}

		public void Invoke(string methodName, float time)
		{
			Host.Run(this, Host.Later(time, () => Host.Call(this, methodName)));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Run(this, Host.Later(time, () => Host.Call(this, methodName), repeatRate));
		}

		public static void print(object message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		Vector3 place;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// Setting it moves the children by as much.
		public Vector3 position
		{
			get { return place; }
			set
			{
				foreach (Transform child in children)
					child.position = child.position + (value - place);
				place = value;
			}
		}

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public void Translate(float x, float y, float z)
		{
			position = TransformPoint(x, y, z);
		}

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return position + rotation * new Vector3(x, y, z);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}

		internal IEnumerable<Transform> Tree()
		{
			return new[] { this }.Concat(children.SelectMany(c => c.Tree()));
		}
	}

	// Moved by Host each frame by its velocity; a force acts over one fixed step of 0.02 s on a mass of 1.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider { }

	public class SphereCollider : Collider { }

	// The ground is y = 0: a move that would end below it stops on it and grounds the controller.
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 to = transform.position + motion;
			isGrounded = to.y < 0;
			if (isGrounded)
				to.y = 0;
			transform.position = to;
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
