// Stand-in for the Unity engine: its player loop. It holds the scene's objects, loads scenes through
// the loaders that the host registers, sends the messages in Unity's order on a simulated clock,
// runs coroutines and checks triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public const double step = 1 / 30.0;
		public static TextWriter output = Console.Out;
		public static bool ended;
		internal static double clock;
		internal static double levelLoaded;
		internal static string pending;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly Dictionary<string, Action> loaders = new Dictionary<string, Action>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resume)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Register(string sceneName, Action loader) => loaders[sceneName] = loader;

		/// <summary>A new game: every object goes, kept ones too, the clock starts again, and the scene loads.</summary>
		public static void Begin(string sceneName)
		{
			foreach (GameObject o in objects.ToArray())
				Destroy(o);
			kept.Clear();
			clock = 0;
			ended = false;
			Load(sceneName);
		}

		/// <summary>Takes a built object out of the scene's lookups and frames, as a prefab.</summary>
		public static void MakePrefab(GameObject prefab) => objects.Remove(prefab);

		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

		static void Load(string sceneName)
		{
			pending = null;
			foreach (GameObject o in objects.ToArray())
				if (!kept.Contains(o))
					Destroy(o);
			touching.Clear();
			levelLoaded = clock;
			int first = objects.Count;
			loaders[sceneName]();
			foreach (MonoBehaviour b in Behaviours(objects.Skip(first).ToList()))
				Send(b, "Awake");
		}

		/// <summary>One frame: Start, Update, coroutines, OnGUI, triggers, then the pending scene change.</summary>
		public static void Frame()
		{
			clock += step;
			foreach (MonoBehaviour b in Behaviours(objects))
				if (!b.started && Live(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			SendToStarted("Update");
			coroutines.RemoveAll(c => c.owner.destroyed);
			foreach (var c in coroutines.ToArray())
				if (!c.owner.destroyed && clock >= c.resume - 1e-6)
				{
					coroutines.Remove(c);
					Resume(c.owner, c.routine);
				}
			SendToStarted("OnGUI");
			CheckTriggers();
			if (pending != null)
				Load(pending);
		}

		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour b in Behaviours(objects))
				if (b.started && Live(b))
					Send(b, message);
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours(List<GameObject> from) => from.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (b.destroyed)
				return;
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext() && !owner.destroyed)
				coroutines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : step / 2)));
		}

		internal static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject o)
			{
				objects.Remove(o);
				kept.Remove(o);
				o.transform.SetParent(null);
				foreach (Component c in o.components)
					c.destroyed = true;
				foreach (Transform child in o.transform.children.ToArray())
					Destroy(child.gameObject);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		/// <summary>Each pair of active colliders, one with a Rigidbody, that overlap now but not in the last frame.</summary>
		static void CheckTriggers()
		{
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
						continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius * a.transform.localScale.x + b.radius * b.transform.localScale.x)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						Send(m, "OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						Send(m, "OnTriggerEnter", a);
				}
			touching = now;
		}
	}
}
