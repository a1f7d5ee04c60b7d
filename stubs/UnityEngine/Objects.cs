// Stands in for the Unity engine: objects, their components and transforms.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool alive => !destroyed;

		// a destroyed object equals null and tests false, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// The rotation is ignored and the original is cast to GameObject, so passing a component
		/// throws here. Unity instead sets the rotation and can clone a component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		// at the end of the frame, children too
		public static void Destroy(Object obj) => Host.toDestroy.Add((GameObject)obj);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		// host only: a prefab stays out of the frame loop until it is instantiated
		public bool isPrefab;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !isPrefab && alive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) { if (c is T found) { return found; } }
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour behaviour) { Host.Send(behaviour, methodName, value); }
			}
		}

		// a copy of this object, its components with their field values, and its children
		internal GameObject Copy()
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) { continue; }
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.Copy().transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => gameObject.alive;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		// the frame loop's marks: Awake and Start sent, active last frame
		internal bool awoken, started, wasActive;
		/// <summary>
		/// On an inactive object this still runs to the first yield, and the frame loop then drops
		/// it. Unity refuses to start a coroutine there and logs an error.
		/// </summary>
		public void StartCoroutine(System.Collections.IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	// no rotation or scale maths: a child's position is its parent's plus its localPosition
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		// keeps the world position
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Only direct children are searched by name here, while Unity also accepts a path such as
		/// "a/b".
		/// </summary>
		public Transform FindChild(string name) => children.Find(c => c.name == name);
		public void Translate(Vector3 translation) => position += translation;
	}
}
