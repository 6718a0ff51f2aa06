// Stand-in for the Unity engine: objects, components, scripts and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool Alive { get { return !destroyed; } }

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) { return !(o is null) && o.Alive; }
		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>The object leaves the scene at the end of the frame (only GameObjects are destroyed here).</summary>
		public static void Destroy(Object obj) { PlayerLoop.toDestroy.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when the tag being set is not
		/// defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub, while Unity also calls OnEnable or OnDisable on the
		/// scripts of the object and its children.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unity runs a new script's Awake inside AddComponent when the object is active, while
		/// here Awake waits for the next PlayerLoop.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name) { return PlayerLoop.objects.Find(o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return PlayerLoop.objects.Find(o => o.activeInHierarchy && o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal override bool Alive { get { return !destroyed && gameObject.Alive; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Unity by default returns only components on active objects, while this stub searches
		/// every object up the chain whatever its active state.
		/// </summary>
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it never calls OnEnable or OnDisable, as Unity's
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine up to its first yield now, and on in the player loop after Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (PlayerLoop.Step(c)) PlayerLoop.coroutines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)PlayerLoop.Call(this, methodName, value));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Detach();
				parentTransform = value;
				if (!(value is null)) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal void Detach()
		{
			if (!(parentTransform is null)) parentTransform.children.Remove(this);
		}

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set
			{
				value = value.Normalized();
				localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
			}
		}

		public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform is null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public Transform GetChild(int index) { return children[index]; }
		internal IEnumerable<Transform> Children { get { return children; } }
	}
}
