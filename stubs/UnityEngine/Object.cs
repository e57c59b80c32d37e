// Stand-in for the Unity engine: objects, components, behaviours and the Transform, written from
// the calls of the game's scripts. Plain values: no rotation or parent math.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy(Object obj) => SceneManager.Destroy(obj);

		public static void DontDestroyOnLoad(Object target) => SceneManager.kept.Add(target as GameObject ?? ((Component)target).gameObject);

		public static T Instantiate<T>(T original) where T : Object => (T)original.Copy();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
		{
			GameObject copy = (GameObject)original.gameObject.Copy();
			copy.transform.position = position;
			return (T)copy.components[original.gameObject.components.IndexOf(original)];
		}

		internal virtual Object Copy() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public Transform transform => (Transform)components[0];

		/// <summary>Joins the scene being loaded.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Depth first, in the order the children were added, skipping inactive objects.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeSelf)
				return;
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		/// <summary>The first active object of that name, kept objects included.</summary>
		public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name && o.activeInHierarchy);

		/// <summary>A deep copy: its components with their fields, and its children. Its behaviours wake at once.</summary>
		internal override Object Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.activeSelf = activeSelf;
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component clone = (Component)c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.parent = null;
			foreach (Transform child in transform.children)
				((GameObject)child.gameObject.Copy()).transform.SetParent(copy.transform);
			foreach (Component c in copy.components)
				if (c is MonoBehaviour b)
					SceneManager.Send(b, "Awake");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => SceneManager.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform Find(string childName) => children.Find(c => c.name == childName);

		internal override Object Copy()
		{
			Transform copy = (Transform)MemberwiseClone();
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
