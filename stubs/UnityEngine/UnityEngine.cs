// Stand-in for the Unity engine's scripting API: only the members the game's scripts and its host
// call, each doing its plain work. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// The copy is always active and takes only member-by-member copies of the top object's
			// components, including their awoken and started flags. Unity's copy keeps the
			// source's active state.
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
				if (!(component is Transform))
					clone.Add(component.Clone());
			return clone;
		}

		public static void Destroy(GameObject obj)
		{
			obj.destroyed = true;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject obj in Engine.Live())
				if (obj.GetComponent<T>() != null)
					return obj.GetComponent<T>();
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(required.type.IsInstanceOfType) == null)
					Add((Component)Activator.CreateInstance(required.type));
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that no object uses gives null here; Unity throws for a tag that is not
			// defined in the project.
			return Engine.Live().Find(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
				return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
			}
		}

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}

		public void Rotate(Vector3 v)
		{
			Vector3 e = eulerAngles + v;
			eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Texture : Object { }

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			// Adds the force times 0.02 straight to the velocity, as Unity's default force mode
			// would for a mass of 1 at the default 0.02 s physics step. Here it takes effect at
			// once instead of at the next physics step.
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Animator : Component
	{
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class AudioSource : Component
	{
		// No sound here.
		public void Play() { }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 here; Unity reports the real screen width.
		/// </summary>
		public static int width { get { return 1280; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for the process only; Unity writes PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, OSXWebPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class GUI
	{
		public static bool Button(Rect rect, Texture image)
		{
			if (!Engine.clicked || Engine.clickX < rect.x || Engine.clickX >= rect.x + rect.width || Engine.clickY < rect.y || Engine.clickY >= rect.y + rect.height)
				return false;
			Engine.clicked = false;
			return true;
		}
	}
}
