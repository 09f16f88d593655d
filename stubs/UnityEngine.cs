// Stand-in for Unity (UnityEngine and its UI, EventSystems and Analytics parts): not the engine,
// only the members that SwipeBash's scripts and the console host call, working on plain objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// a copy of the object with copies of its components, in the current scene
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.SetActive(source.activeSelf);
			Engine.Enable(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool IsUnder(GameObject root)
		{
			return this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is Transform replaced)
			{
				components.Remove(transform);
				transform = replaced;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Enable(this);
			if (was && !activeInHierarchy)
				Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class RectTransform : Transform
	{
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
	}

	// a box around the object's position, sized in its local units; Physics.Raycast finds it
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		// the nearest active collider whose box holds the world point
		internal static Collider At(Vector3 p, bool with2D)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
				.Where(c => (with2D || !(c is Collider2D))
					&& Math.Abs(p.x - c.transform.position.x) * 2 <= c.size.x * c.transform.localScale.x
					&& Math.Abs(p.y - c.transform.position.y) * 2 <= c.size.y * c.transform.localScale.y)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}
	}

	// a 2D collider: it takes OnMouseDown, but Physics.Raycast does not see it
	public class Collider2D : Collider
	{
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			Collider hit = Collider.At(ray.origin, false);
			hitInfo = new RaycastHit { transform = hit ? hit.transform : null };
			return hit;
		}
	}

	// an orthographic camera looking along z over the whole screen
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.Find<Camera>();

		public Ray ScreenPointToRay(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x * 2 / Screen.width - 1) * halfWidth, (position.y * 2 / Screen.height - 1) * orthographicSize, 0);
			return new Ray { origin = transform.position + offset };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3((p.x / halfWidth + 1) * Screen.width / 2, (p.y / orthographicSize + 1) * Screen.height / 2, p.z);
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
	}

	// the host's touch, for the one frame it lasts
	public static class Input
	{
		public static int touchCount => Engine.touch == null ? 0 : 1;

		public static Touch GetTouch(int index)
		{
			return new Touch { position = Engine.touch.Value, phase = TouchPhase.Began };
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static float Ceil(float f)
		{
			return (float)Math.Ceiling(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public static class Random
	{
		public static System.Random generator = new System.Random();

		// max excluded
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)generator.NextDouble();
		}
	}

	// int values kept in a plain file of key=value lines, so that they survive a restart
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SwipeBash", "prefs.txt");

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		static void Write(Dictionary<string, int> values)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			Write(values);
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Dictionary<string, int> values = Read();
			values.Remove(key);
			Write(values);
		}

		public static void DeleteAll()
		{
			Write(new Dictionary<string, int>());
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// the scene is built at the end of the frame
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	// what a click calls, as the scene wires it
	public class Button : Component
	{
		public Action onClick;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current => Engine.Find<EventSystem>();

		// UI buttons are pressed by name here, never by a touch
		public bool IsPointerOverGameObject()
		{
			return false;
		}
	}
}

namespace UnityEngine.Analytics
{
	// stand-in for Unity's analytics service: prints the event
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
