// Stands in for the Unity engine (not rebuilt): game objects, their components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones a prefab with its components' field values into the loaded scene
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Only the object's own components are copied, and shallowly, and the rotation is
			// ignored; Unity also clones children and applies the rotation.
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			foreach (var component in original.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		// Takes the object out of the scene at the end of the frame
		public static void Destroy(GameObject obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// A new object joins the loaded scene
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// A child leaves the scene's roots and follows its parent
		public Transform parent
		{
			get => parentTransform;
			// Keeps localPosition, so the world position shifts by the parent's; Unity's parent
			// setter keeps the world position.
			set
			{
				parentTransform = value;
				value.children.Add(this);
				Engine.objects.Remove(gameObject);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class HideInInspector : System.Attribute
	{
	}
}
