// Stand-in for the Unity engine's player loop (not Unity API): the frame loop, scene loads, the
// prefabs that Resources.Load builds and the messages (Awake, Start, Update, OnMouseDown...) that
// reach the scripts. The host registers its scenes and prefabs here and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
		// Every line printed: Debug.Log, sounds, scene loads and errors.
		public static readonly List<string> Log = new List<string>();
		public static int frame;
		public static double time => frame * (double)FrameTime;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingScene;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
		}

		public static IEnumerable<GameObject> Objects => objects;

		public static void Print(string line)
		{
			Console.WriteLine(line);
			Log.Add(line);
		}

		// Runs an action as Unity runs a script's code: an exception is logged and the game goes on.
		public static void Call(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string at = e.StackTrace?.Split('\n')[0].Trim();
				Print("error: " + e.GetType().Name + ": " + e.Message + " " + at);
			}
		}

		// Sends a message to a script, reaching private methods as Unity does.
		public static void Send(MonoBehaviour target, string message)
		{
			MethodInfo method = target.GetType().GetMethod(message,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) Call(() => method.Invoke(target, null));
		}

		public static void Send(GameObject target, string message)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>()) Send(b, message);
		}

		public static void Step()
		{
			frame++;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.transform.parent == null && !go.kept) go.Remove();
				}
				Print("scene " + scene);
				Call(() => Scenes[scene]());
			}
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in live.Where(b => !b.started && b.enabled).ToList())
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.started && b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy) Send(b, "Update");
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.gameObject.destroyed) routines.Remove(r);
				else if (time >= r.wake - 1e-6) Advance(r);
			}
			LeanTween.update(FrameTime);
			foreach (Animator a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Animator>()).ToList())
			{
				if (a.enabled) Call(() => a.Tick(FrameTime));
			}
			foreach (var d in destroys.ToArray())
			{
				if (time >= d.at - 1e-6)
				{
					destroys.Remove(d);
					d.obj.Remove();
				}
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Advance(new Routine { owner = owner, body = body });
		}

		static void Advance(Routine r)
		{
			bool more = false;
			Call(() => more = r.body.MoveNext());
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.wake = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			if (!routines.Contains(r)) routines.Add(r);
		}

		internal static void Destroy(GameObject go, float delay)
		{
			destroys.Add((go, time + delay));
		}
	}
}
