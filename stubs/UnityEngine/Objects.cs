// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with the members that the scripts and the host call. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>A destroyed object or a missing reference is false.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		/// <summary>A destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);

		/// <summary>Destroys after the given seconds of scaled time.</summary>
		public static void Destroy(Object obj, float seconds) => Engine.Destroy(obj, seconds);

		public static void DestroyObject(Object obj) => Engine.Destroy(obj, 0);

		/// <summary>Clones a GameObject, or a component's GameObject returning the clone's matching component.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// Unlike Unity, the clone keeps the original's name without a (Clone) suffix. Its
			// Awake does not run during Instantiate but in the next Engine.Frame, once the clone
			// is active.
			GameObject clone = Engine.Enter(source.Clone(null));
			return original is Component component ? clone.components[source.components.IndexOf(component)] : clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform transform = clone is GameObject g ? g.transform : ((Component)clone).transform;
			transform.position = position;
			transform.rotation = rotation;
			return clone;
		}

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public bool active = true;

		internal readonly List<Component> components = new List<Component>();

		internal bool awoken;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];

		public Renderer renderer => GetComponent<Renderer>();

		public GUIText guiText => GetComponent<GUIText>();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active.FirstOrDefault(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active.Where(g => g.tag == tag).ToArray();

		/// <summary>Copies this object with its children and components, fields as they are.</summary>
		internal GameObject Clone(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.parent = parent;
			foreach (Component component in components.Skip(1))
			{
				// This is a shallow copy: a field that points into the copied hierarchy still
				// points at the original's object, whereas Unity repoints it to the copy.
				var copy = (Component)component.Copy();
				copy.gameObject = clone;
				if (copy is Behaviour behaviour)
					behaviour.started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public Renderer renderer => gameObject.renderer;

		public GUIText guiText => gameObject.guiText;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	/// <summary>A hierarchy: world position and rotation follow the parent's.</summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		internal readonly List<Transform> children = new List<Transform>();

		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			// Unlike Unity's parent setter, which keeps the world position, this one keeps
			// localPosition and localRotation, so the world position moves with the new parent.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value.Normalized : Quaternion.Inverse(parent.rotation) * value.Normalized;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Translate(Vector3 translation, Space relativeTo) =>
			position = position + (relativeTo == Space.World ? translation : rotation * translation);

		public void Rotate(float x, float y, float z) => localRotation = (localRotation * Quaternion.Euler(new Vector3(x, y, z))).Normalized;

		public void RotateAround(Vector3 point, Vector3 axis, float degrees)
		{
			Quaternion turn = Quaternion.AngleAxis(degrees, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
	}
}
