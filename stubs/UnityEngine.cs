// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the example
// and the tests call. It keeps the engine's rules that the scripts rely on: the life cycle, Invoke on
// scaled game time, Destroy at the end of the frame, PlayerPrefs for the run. Nothing is drawn and no
// physics runs: the example and the tests hand in what the player and the physics would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject copy = Engine.Clone(original as GameObject, parent);
			if (!Engine.building && copy.activeInHierarchy)
			{
				Engine.Wake(copy, true);
			}
			return copy as T;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		internal bool active = true;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			this.transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && !Engine.building)
			{
				Engine.Wake(this, false);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			if (!Engine.building && activeInHierarchy)
			{
				Engine.Wake(component);
			}
			return component;
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the named method, private ones too, on each component, as the physics and the UI do.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (!was && value && awoken && gameObject.activeInHierarchy)
				{
					Engine.Call(this, "OnEnable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.clock + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;

		private Vector3 localAngles;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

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

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localAngles; }
			set { localAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 eulerAngles
		{
			get { return parent == null ? localAngles : parent.eulerAngles + localAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		private static float Wrap(float angle)
		{
			return (angle % 360f + 360f) % 360f;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime => Engine.frameStep * timeScale;
	}

	/// <summary>Kept in memory for the run, as the device keeps them across scenes.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetFloat(string key, float value) => prefs[key] = value;

		public static void SetString(string key, string value) => prefs[key] = value;

		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>Stand-in only: the page last opened and whether Quit was asked, since nothing opens here.</summary>
		public static string openedURL;

		public static bool quitRequested;

		public static void OpenURL(string url) => openedURL = url;

		public static void Quit() => quitRequested = true;
	}

	public static class QualitySettings
	{
		private static int level = 3;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;

		public static int GetQualityLevel() => level;
	}

	public static class Input
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Stand-in only: hands in the player's mouse or stick movement for an axis.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public bool freezeRotation;

		public float mass = 1f;

		public Vector3 velocity;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			if (!isKinematic)
			{
				velocity += force * (Engine.frameStep / mass);
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;

		public ContactPoint[] contacts;
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>Stand-in only: the state last played.</summary>
		public string playing;

		public void Play(string stateName) => playing = stateName;

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;

		public bool isPlaying;

		public bool Play() => isPlaying = clip != null;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class TrailRenderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
