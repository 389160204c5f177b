// The player loop of the Unity stand-in (not Unity API): scenes, frames, coroutines, rigidbodies,
// trigger messages and clicks on GUI buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resume;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static string nextScene;
		internal static bool clicked;
		internal static float clickX, clickY;
		static float time;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			time += dt;
			if (nextScene != null)
			{
				objects.Clear();
				coroutines.Clear();
				touching.Clear();
				scene = nextScene;
				nextScene = null;
				scenes[scene]();
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, "Update");
			// Coroutines here keep running while their object is inactive; in Unity, deactivating
			// a GameObject stops the coroutines of its behaviours.
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.resume <= time)
					Resume(coroutine);
			foreach (GameObject obj in Live())
			{
				Rigidbody body = obj.GetComponent<Rigidbody>();
				if (body != null)
				{
					body.velocity = body.velocity + Vector3.up * (-9.81f * dt);
					obj.transform.position = obj.transform.position + body.velocity * dt;
				}
			}
			List<Collider> colliders = Live().ConvertAll(o => o.GetComponent<Collider>());
			colliders.RemoveAll(c => c == null);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Any two colliders closer than their summed radii raise OnTriggerEnter once
					// here, with no rigidbody or trigger flag needed. Unity sends trigger messages
					// only when one of the colliders is a trigger and a rigidbody is involved.
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
				}
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
		}

		public static void Click(float x, float y)
		{
			clicked = true;
			clickX = x;
			clickY = y;
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, "OnGUI");
			clicked = false;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
		}

		static void Resume(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
				coroutines.Remove(coroutine);
			else
				coroutine.resume = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static List<GameObject> Live()
		{
			return objects.FindAll(o => o.active && !o.destroyed);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in Live())
				foreach (Component component in obj.components)
					if (component is MonoBehaviour behaviour)
						behaviours.Add(behaviour);
			return behaviours;
		}

		static void SendAll(GameObject obj, string message, object argument)
		{
			foreach (Component component in obj.components.ToArray())
				if (component is MonoBehaviour behaviour)
					Send(behaviour, message, argument);
		}

		static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(behaviour, arguments);
		}
	}
}
