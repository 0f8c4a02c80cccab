// Stand-in for the Unity engine, the host that loads the game's scripts: only what they call, so they build and run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		//only attaches: the host sets the inspector fields, then sends Awake, OnEnable, Start, Update, OnDisable
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// A method that is not found is skipped silently, whereas Unity's SendMessage by default
		/// logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) {
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localScale = new Vector3(1F, 1F, 1F);
		public Quaternion rotation = Quaternion.identity;

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3();

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0F, 1F);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0F, 0F, 0F, 1F);

		//degrees, turned about z, then x, then y
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(y, 0F, 1F, 0F) * Axis(x, 1F, 0F, 0F) * Axis(z, 0F, 0F, 1F);
		}

		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			float sin = (float)Math.Sin(degrees * Math.PI / 360), cos = (float)Math.Cos(degrees * Math.PI / 360);
			return new Quaternion(ax * sin, ay * sin, az * sin, cos);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so max is left out except by float rounding, whereas Unity's
		/// float Range includes it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float deltaTime;	//set by the host each frame
	}

	//kept in memory
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		/// <summary>
		/// Writes nothing, whereas Unity's Save writes the prefs to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class MeshRenderer : Behaviour { }

	public class Animator : Behaviour {
		public string state;
		/// <summary>
		/// Only records the state name and ignores layer and time, where Unity's Animator starts
		/// playing that state.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class AudioSource : Behaviour {
		public readonly List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// Records the clip instead of playing it.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	//the bridge to the app's Java side: the Java class is the C# class of the same full name in stubs/
	public class AndroidJavaObject {
		readonly object instance;
		public AndroidJavaObject(string className) : this(Activator.CreateInstance(Type.GetType(className.Replace('/', '.'), true))) { }
		AndroidJavaObject(object instance) { this.instance = instance; }

		public void Call(string methodName) { Call<object>(methodName); }

		public T Call<T>(string methodName) {
			object result = instance.GetType().GetMethod(methodName).Invoke(instance, null);
			return (T)(result == null || result is string || result.GetType().IsPrimitive ? result : new AndroidJavaObject(result));
		}

		/// <summary>
		/// Calls the instance method on a newly made object, whereas Unity's CallStatic calls a
		/// static Java method.
		/// </summary>
		public T CallStatic<T>(string methodName) { return Call<T>(methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
		public Font font;
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
