// Stand-in for the Unity engine's player loop: not Unity, only what lets SwipeBash's scripts run from a console host.
// The host fills the build list, loads a scene and advances the game clock frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float resumeAt;
	}

	public static class Engine
	{
		public const float step = 0.02f;
		public static int frame;
		public static float time => frame * step;
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Coroutine> coroutines = new List<Coroutine>();
		public static int pending = -1;
		public static bool loading;
		// the screen point touched in this frame, if any
		public static Vector3? touch;

		public static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		public static T Find<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public static void Frame()
		{
			frame++;
			Camera camera = Camera.main;
			if (touch != null && camera)
			{
				Collider under = Collider.At(camera.ScreenPointToRay(touch.Value).origin, true);
				if (under)
					foreach (MonoBehaviour behaviour in under.gameObject.components.OfType<MonoBehaviour>().ToList())
						behaviour.Send("OnMouseDown");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					behaviour.Send("Update");
			foreach (Coroutine coroutine in coroutines.ToList())
				if (coroutines.Contains(coroutine) && time >= coroutine.resumeAt - 0.0001f)
					Step(coroutine);
			touch = null;
			if (pending >= 0)
				Load();
		}

		public static void Step(Coroutine coroutine)
		{
			try
			{
				if (coroutine.routine.MoveNext())
				{
					WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
					coroutine.resumeAt = time + (wait == null ? 0 : wait.seconds);
					if (!coroutines.Contains(coroutine))
						coroutines.Add(coroutine);
					return;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
			coroutines.Remove(coroutine);
		}

		// unloads the current scene and builds the pending one
		public static void Load()
		{
			int index = pending;
			pending = -1;
			objects.Clear();
			coroutines.Clear();
			touch = null;
			Application.loadedLevel = index;
			Console.WriteLine("scene: " + scenes[index].name);
			loading = true;
			scenes[index].build();
			loading = false;
			foreach (GameObject o in objects.ToList())
				if (o.transform.parent == null)
					Enable(o);
		}

		// Awake (once) and OnEnable for the object and its children that are now active
		public static void Enable(GameObject root)
		{
			if (loading)
				return;
			foreach (GameObject o in objects.ToList())
				if (o.activeInHierarchy && o.IsUnder(root))
					foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
					{
						if (!behaviour.awoken)
						{
							behaviour.awoken = true;
							behaviour.Send("Awake");
						}
						behaviour.Send("OnEnable");
					}
		}

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Send("OnApplicationQuit");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Coroutine { owner = this, routine = routine });
		}

		// calls a message by name, as Unity does; an IEnumerator message runs as a coroutine
		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try
			{
				IEnumerator routine = method.Invoke(this, null) as IEnumerator;
				if (routine != null)
					StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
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
}
