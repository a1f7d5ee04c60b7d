// Stands in for the Unity engine: the host's frame loop, which sends Unity's messages, runs coroutines and finds trigger overlaps.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
			public float wakeTime;
		}

		// one frame: Awake, OnEnable, Start, Update, LateUpdate, coroutines, triggers, then what was destroyed is removed
		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all)
			{
				bool active = b.gameObject.activeInHierarchy;
				if (active && !b.wasActive)
				{
					// Awake and OnEnable wait for the next Frame here, unlike Unity, which sends
					// them as soon as an active object or component is created.
					if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
					Send(b, "OnEnable");
				}
				b.wasActive = active;
			}
			foreach (MonoBehaviour b in all.Where(Active))
			{
				if (!b.started) { b.started = true; Send(b, "Start"); }
			}
			foreach (MonoBehaviour b in all.Where(Active).ToList()) { Send(b, "Update"); }
			foreach (MonoBehaviour b in all.Where(Active).ToList()) { Send(b, "LateUpdate"); }
			// Coroutines resume after LateUpdate here, unlike Unity, which resumes a yield null or
			// an elapsed WaitForSeconds between Update and LateUpdate.
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.activeInHierarchy) { routines.Remove(r); }
				else if (frame >= r.wakeFrame && Time.time >= r.wakeTime && !Step(r)) { routines.Remove(r); }
			}
			// Trigger messages follow the frame's updates here, while Unity sends them in its
			// physics step before Update.
			Triggers();
			foreach (GameObject o in toDestroy.ToArray()) { Remove(o); }
			toDestroy.Clear();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += Time.deltaTime) { Frame(); }
		}

		// sends a message such as OnApplicationPause to every object
		public static void Broadcast(string methodName)
		{
			foreach (GameObject o in objects.ToArray()) { o.SendMessage(methodName); }
		}

		// ends every object at once, for a fresh scene
		public static void Clear()
		{
			foreach (GameObject o in objects.ToArray()) { Remove(o); }
			toDestroy.Clear();
			routines.Clear();
			touching.Clear();
		}

		static bool Active(MonoBehaviour b) => b.gameObject.activeInHierarchy;

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			o.transform.parent?.children.Remove(o.transform);
			foreach (Transform child in o.transform.children.ToArray()) { Remove(child.gameObject); }
		}

		internal static void Send(MonoBehaviour b, string methodName, object value = null)
		{
			MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A method that is not found is skipped silently. Through GameObject.SendMessage this
			// differs from Unity, whose default logs an error when no component receives the
			// message.
			if (method == null) { return; }
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// runs to the first yield at once; null waits a frame, WaitForSeconds waits game time
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) { routines.Add(r); }
		}

		static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) { return false; }
			r.wakeFrame = frame + 1;
			r.wakeTime = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		// overlapping boxes where one is a trigger and one of the two objects has a Rigidbody
		static void Triggers()
		{
			List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && a.Overlaps(b)) { now.Add((a, b)); }
				}
			}
			foreach (var (a, b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
			foreach (var (a, b) in touching.Where(pair => !now.Contains(pair) && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy))
			{
				a.gameObject.SendMessage("OnTriggerExit", b);
				b.gameObject.SendMessage("OnTriggerExit", a);
			}
			touching = now;
		}
	}
}
