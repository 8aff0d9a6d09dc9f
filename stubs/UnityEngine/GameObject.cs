// Stand-in for Unity's scene objects: GameObject, Component, Transform, MonoBehaviour and its coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			PlayerLoop.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal IEnumerable<Component> Components => components;

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				PlayerLoop.Print(transform.Label + (value ? " shown" : " hidden"));
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.Active().FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.Active().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			// Inactive children are searched too, whereas Unity by default skips components on
			// inactive objects.
			return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
	}

	// Translation only: the scenes here neither rotate nor scale what the scripts move.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// World position is the parent's position plus the local one, with no rotation or
			// scale, which Unity would apply.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		internal string Label => parent == null ? name : parent.name + "/" + name;

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			// The direction comes back unchanged, whereas Unity rotates it by the transform's
			// rotation.
			return direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(routine);
		}
	}

	// Resumes a coroutine once this much scaled game time has passed.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
