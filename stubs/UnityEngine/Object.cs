// Stand-in for the Unity engine: the base of scene objects, where a destroyed object counts as null.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		private static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		// Clones the object with its children and components; fields that point into the original's
		// hierarchy are pointed into the clone's. The clone wakes once it is whole.
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = ((GameObject)original).Clone(null, map);
			foreach (Component component in map.Values.OfType<Component>())
				for (System.Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(component) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value))
							field.SetValue(component, map[value]);
					}
			clone.Refresh();
			return clone;
		}

		public static Object FindObjectOfType(System.Type type)
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}
}
