// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour). A plain stand-in that lets the game's scripts run outside Unity; see README.md.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Assembly-CSharp")]

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		static bool Alive(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		/// <summary>
		/// Only GameObject originals work here, since a Component makes the cast throw, and the
		/// rotation is ignored. Unity's Instantiate copies a component's whole GameObject, returns
		/// the copied component and applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = GameObject.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Host.Awaken(copy.GetComponentsInChildren());
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f) => Host.doomed.Add((obj, Host.time + t - 1e-6));

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		internal List<Component> GetComponentsInChildren()
		{
			var all = new List<Component>(components);
			foreach (Transform t in transform) all.AddRange(t.gameObject.GetComponentsInChildren());
			return all;
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToList()) Host.Invoke(c, methodName, value);
		}

		internal static GameObject Copy(GameObject g, Transform parent)
		{
			var c = new GameObject(g.name) { tag = g.tag, active = g.active };
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			foreach (var k in g.components.Skip(1)) c.components.Add(k.CloneTo(c));
			foreach (Transform t in g.transform) Copy(t.gameObject, c.transform);
			return c;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneTo(GameObject g)
		{
			// A shallow field copy: fields pointing at objects in the original hierarchy still
			// point at the originals, whereas Unity's Instantiate redirects such references to the
			// matching copies.
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	/// <summary>Positions are world positions; there is no rotation, and scale does not move children.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 right => Vector3.right;
		public void Translate(Vector3 translation) => position += translation;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
