// Stand-in for the Unity player: it loads a scene by name with the builder registered for it, runs the scene frame by
// frame (Awake, Start, Update, coroutines, OnTriggerStay) and prints each change that a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float Step = 1f / 60;
		public static TextWriter Output = Console.Out;

		internal static double now;
		internal static string sceneName;
		static int frame;
		static bool printing;
		static string pending;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		class Routine
		{
			public IEnumerator body;
			public double due;
			public int frame;
		}

		public static IEnumerable<GameObject> Objects => objects;

		public static void Register(string scene, Action build)
		{
			builders[scene] = build;
		}

		// Starts the game on a scene: game time from 0, no input.
		public static void Begin(string scene)
		{
			now = 0;
			Time.timeScale = 1;
			Input.SetMouse(Vector3.zero, false);
			Input.EndFrame();
			printing = true;
			Load(scene);
		}

		public static void Frame()
		{
			frame++;
			List<MonoBehaviour> behaviours = Behaviours().ToList();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.gameObject.activeInHierarchy && !b.started)
				{
					Wake(b);
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.gameObject.activeInHierarchy)
				{
					Call(b, "Update");
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.frame < frame && now + 1e-6 >= r.due)
				{
					routines.Remove(r);
					Resume(r.body);
				}
			}
			// Every pair of overlapping shown boxes gets OnTriggerStay each frame, in both
			// directions. Unity sends it only where a trigger collider and a Rigidbody are
			// involved, and on its physics steps.
			List<BoxCollider> boxes = BoxCollider.Solids();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (boxes[i].Overlaps(boxes[j]))
					{
						Touch(boxes[i], boxes[j]);
						Touch(boxes[j], boxes[i]);
					}
				}
			}
			Input.EndFrame();
			if (pending != null)
			{
				Load(pending);
			}
			now += Step * Time.timeScale;
		}

		internal static void Add(GameObject o)
		{
			objects.Add(o);
		}

		internal static IEnumerable<GameObject> Active()
		{
			return objects.Where(o => o.activeInHierarchy).ToList();
		}

		internal static void LoadScene(string scene)
		{
			pending = scene;
		}

		internal static void Resume(IEnumerator body)
		{
			if (body.MoveNext())
			{
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add(new Routine { body = body, due = now + (wait == null ? 0 : wait.seconds), frame = frame });
			}
		}

		internal static void Print(string change)
		{
			if (printing)
			{
				Output.WriteLine("[" + now.ToString("0.00", CultureInfo.InvariantCulture) + "] " + change);
			}
		}

		static void Load(string scene)
		{
			Print("scene " + scene + " loaded");
			printing = false;
			pending = null;
			objects.Clear();
			routines.Clear();
			sceneName = scene;
			Action build;
			if (builders.TryGetValue(scene, out build))
			{
				build();
			}
			printing = true;
			foreach (MonoBehaviour b in Behaviours())
			{
				Wake(b);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Active().SelectMany(o => o.Components.OfType<MonoBehaviour>());
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static void Touch(BoxCollider box, Collider other)
		{
			foreach (MonoBehaviour b in box.gameObject.Components.OfType<MonoBehaviour>().ToList())
			{
				Call(b, "OnTriggerStay", other);
			}
		}

		// Unity calls these messages by name, whatever their access.
		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(b, args);
			}
		}
	}
}
