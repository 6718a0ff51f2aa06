// Stand-in for the Unity engine: the scene and the player loop that calls the scripts, one frame a call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static Dictionary<(int, int), (BoxCollider, BoxCollider)> touching = new Dictionary<(int, int), (BoxCollider, BoxCollider)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static int frame;

		/// <summary>
		/// One frame in Unity's order: Awake for new scripts, Start for new enabled ones, FixedUpdate, the
		/// trigger messages, Update, coroutines, LateUpdate, OnGUI, then the frame's destroys.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject o in objects)
				foreach (Rigidbody body in o.components.OfType<Rigidbody>()) body.forces.Clear();

			foreach (MonoBehaviour s in Active<MonoBehaviour>().Where(s => !s.awoken).ToList())
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (MonoBehaviour s in Active<MonoBehaviour>().Where(s => s.awoken && !s.started && s.enabled).ToList())
			{
				s.started = true;
				Call(s, "Start");
			}
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.frame < frame && Time.time >= c.resumeAt && !Step(c)) coroutines.Remove(c);
			}
			Each("LateUpdate");
			Each("OnGUI");
			foreach (GameObject o in toDestroy.OfType<GameObject>().ToList())
			{
				o.transform.Detach();
				DestroyTree(o.transform);
			}
			toDestroy.Clear();
			Input.EndFrame();
		}

		/// <summary>Empties the scene, so that a new level can be built.</summary>
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			touching.Clear();
			Input.Clear();
			Time.time = 0;
		}

		static void DestroyTree(Transform t)
		{
			foreach (Transform child in t.Children) DestroyTree(child);
			t.gameObject.destroyed = true;
			objects.Remove(t.gameObject);
		}

		/// <summary>The components of one kind on the active objects.</summary>
		internal static List<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour s in Active<MonoBehaviour>())
				if (s.started && s.enabled && s.gameObject.activeInHierarchy) Call(s, method);
		}

		/// <summary>Calls a script's method by name, if it has one; as in Unity, an exception is logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo m;
			if (!methods.TryGetValue((script.GetType(), name), out m))
				methods[(script.GetType(), name)] = m = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return m == null ? null : m.Invoke(script, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (System.Exception e) { Debug.Log(e); return false; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			c.frame = frame;
			return true;
		}

		/// <summary>
		/// Two boxes meet when one is a trigger, at least one belongs to a Rigidbody and not both to the same one.
		/// Each pair that meets and overlaps sends its messages to the scripts on each box's own object.
		/// </summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = Active<BoxCollider>();
			Bounds[] bounds = boxes.Select(box => box.bounds).ToArray();
			Rigidbody[] bodies = boxes.Select(box => box.attachedRigidbody).ToArray();
			var now = new Dictionary<(int, int), (BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && !(bodies[i] is null && bodies[j] is null) && !ReferenceEquals(bodies[i], bodies[j]) && bounds[i].Intersects(bounds[j]))
						now[(boxes[i].id, boxes[j].id)] = (boxes[i], boxes[j]);
			foreach (var pair in now)
			{
				if (!touching.ContainsKey(pair.Key)) Send(pair.Value, "OnTriggerEnter");
				Send(pair.Value, "OnTriggerStay");
			}
			foreach (var pair in touching)
				if (!now.ContainsKey(pair.Key) && boxes.Contains(pair.Value.Item1) && boxes.Contains(pair.Value.Item2))
					Send(pair.Value, "OnTriggerExit");
			touching = now;
		}

		static void Send((BoxCollider a, BoxCollider b) pair, string message)
		{
			foreach (MonoBehaviour s in pair.a.gameObject.GetComponents<MonoBehaviour>()) Call(s, message, pair.b);
			foreach (MonoBehaviour s in pair.b.gameObject.GetComponents<MonoBehaviour>()) Call(s, message, pair.a);
		}
	}
}
