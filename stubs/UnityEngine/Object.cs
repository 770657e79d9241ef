// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal int id = Engine.nextId++;
		internal bool destroyed;

		static bool Dead(Object o) => o is null || o.destroyed;

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		/// <summary>
		/// Equals is bare reference identity, so a destroyed object's Equals(null) is false here,
		/// while Unity's Equals treats it the way == does.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => id;

		/// <summary>
		/// The cast to GameObject throws for a component, while Unity copies the component's
		/// GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Copy((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Copy((GameObject)original, position, rotation);

		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
			go.root.kept = true;
		}

		internal Object Clone()
		{
			var copy = (Object)MemberwiseClone();
			copy.id = Engine.nextId++;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool inScene => !destroyed && !root.prefab;
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			if (inScene && activeInHierarchy) Engine.Wake(this);
			return c;
		}

		/// <summary>An active object in the scene with that name.</summary>
		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name && g.inScene && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int stepFrame;
		internal Coroutine waitFor;
	}

	/// <summary>Keeps local values; world values go through the parent chain.</summary>
	public sealed class Transform : Component
	{
		Transform parent_;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition = Vector3.zero;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);

		public Vector3 position
		{
			get => parent_ == null ? localPosition : parent_.TransformPoint(localPosition);
			set => localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent_ == null ? localRotation : parent_.rotation * localRotation;
			set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parent_;
			// Only the world position and rotation are kept and localScale is left as it was, so
			// the world scale changes under a scaled parent, while Unity also adjusts the scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal List<Transform> Children => children;

		internal void CopyLocal(Transform from, Transform newParent)
		{
			parent_ = newParent;
			newParent?.children.Add(this);
			localPosition = from.localPosition;
			localRotation = from.localRotation;
			localScale = from.localScale;
		}

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>
		/// Only direct children with the exact name match, and a name holding '/' is not followed
		/// as a path, unlike Unity's Transform.Find.
		/// </summary>
		public Transform Find(string name) => children.Find(c => c.gameObject.name == name && !c.gameObject.destroyed);

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(rotation) * (point - position), s = lossyScale;
			return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
