// Stand-in for the Unity engine (not Unity itself): Object, GameObject, Component, Transform,
// RectTransform and MonoBehaviour, with Find, tags, Instantiate and Destroy by Unity's rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		internal virtual bool IsDead => destroyed;

		// Unity's overloaded ==: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.IsDead, bNull = b is null || b.IsDead;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsDead;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Copy(original, null);
		/// <summary>
		/// The rotation argument is ignored in this stub, while Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Copy(original, position);

		static Object Copy(Object original, Vector3? position)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.CopyTree(null);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			Engine.Awaken(copy);
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		// Takes effect at the end of the frame, children too.
		public static void Destroy(Object obj)
		{
			if (!(obj is null)) Engine.pendingDestroy.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal Rigidbody body;
		internal readonly List<Collider> colliders = new List<Collider>();
		public Transform transform { get; }

		public GameObject(string name) : this(name, false) { }

		// ui: the object gets a RectTransform, as Unity's UI objects do.
		public GameObject(string name, bool ui)
		{
			this.name = name;
			transform = ui ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Rigidbody r && body is null) body = r;
			if (c is Collider collider) colliders.Add(collider);
			if (c is MonoBehaviour mb) Engine.Register(mb);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name);
		/// <summary>
		/// An undefined tag gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => !o.destroyed && o.tag == tag).ToArray();

		internal GameObject CopyTree(Transform parent)
		{
			GameObject copy = new GameObject(name, transform is RectTransform) { tag = tag };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			if (parent != null) copy.transform.AttachTo(parent);
			foreach (Component c in components)
				if (!(c is Transform)) copy.Attach(c.CloneFor(copy));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CopyTree(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsDead => destroyed || gameObject is null || gameObject.destroyed;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();

		// The copy that Instantiate gives the new object.
		internal virtual Component CloneFor(GameObject owner) => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent => parentTransform;

		// Children move with their parent: a world position is the parent's plus the local one.
		public Vector3 position
		{
			// The parent's rotation and scale are ignored here, while Unity's world position takes
			// both into account.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 eulerAngles
		{
			get => parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles;
			set => localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles;
		}

		public Quaternion localRotation
		{
			// This stub always reports no rotation and discards the value it is given, while Unity
			// stores the rotation.
			get => Quaternion.identity;
			set => localEulerAngles = Vector3.zero;
		}

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		// Keeps the world position, as Unity's SetParent does.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = null;
			if (newParent != null) AttachTo(newParent);
			position = world;
		}

		internal void AttachTo(Transform newParent)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
		}

		public Transform FindChild(string childName) => children.FirstOrDefault(c => !c.IsDead && c.gameObject.name == childName);
	}

	public class RectTransform : Transform
	{
		// Anchors sit at the parent's centre, so the anchored position is the local x and y.
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	public class Coroutine { }

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

		// A copy starts from the script's initial values and takes the original's public fields.
		internal override Component CloneFor(GameObject owner)
		{
			// Only public fields are copied here, while Unity's Instantiate also copies private
			// fields marked SerializeField.
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(copy, f.GetValue(this));
			return copy;
		}
	}
}
