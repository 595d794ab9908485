// Stand-in for the Unity engine: a scene object with its transform and components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		public Component AddComponent(System.Type type)
		{
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Refresh();
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				component.Send(methodName, value);
		}

		// Wakes, enables or disables the components of this object and its children as their
		// activity in the hierarchy now stands.
		internal void Refresh()
		{
			bool active = activeInHierarchy;
			foreach (Component component in components.ToArray())
				component.Switch(active);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Refresh();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name);
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.activeSelf = activeSelf;
			map[this] = clone;
			map[transform] = clone.transform;
			foreach (Component component in components)
			{
				Component copy = (Component)component.Copy();
				map[component] = copy;
				clone.components.Add(copy);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform, map);
			return clone;
		}
	}
}
