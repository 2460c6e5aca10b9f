// Stand-in for the Unity engine, not Unity itself: objects, components, the transform tree and
// messages, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object compares equal to null and tests false, as in Unity.</summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Deferred to the end of the frame; a component goes with its object here.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Copies the object with its children and components. Fields that point into the copied
		/// tree point at the copy's parts; arrays and lists are copied too. The copies are awoken.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			List<GameObject> tree = new List<GameObject>();
			source.transform.Collect(tree);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			foreach (GameObject g in tree)
			{
				map[g] = g.Clone();
				foreach (Component c in g.components)
					map[c] = c.Clone();
			}
			foreach (Object copy in map.Values)
				for (Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Remap(f.GetValue(copy), map));
			GameObject root = (GameObject)map[source];
			root.name = source.name + "(Clone)";
			root.transform.parentTransform = null;
			root.keep = false;
			foreach (GameObject g in tree)
				Host.objects.Add((GameObject)map[g]);
			foreach (GameObject g in tree)
				Host.Awake((GameObject)map[g]);
			return root;
		}

		private Object Clone()
		{
			Object copy = (Object)MemberwiseClone();
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null)
				behaviour.awoken = behaviour.started = false;
			return copy;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (obj is not null && map.ContainsKey(obj))
				return map[obj];
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool keep;
		private bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		/// <summary>The new object is part of the scene until it is made a prefab.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		/// <summary>False when this object or one of its parents is off.</summary>
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>Calls the method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					received |= ((MonoBehaviour)c).Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(g => g.name == name && g.active && g);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Animation animation { get { return owner.animation; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the named method if the script has one; false when it has none.</summary>
		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			try
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Console.WriteLine("exception: " + GetType().Name + "." + methodName + ": " + e.Message);
			}
			return true;
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent, which neither turns nor scales its children here.
	/// Rotations are Euler angles that Rotate adds to.
	/// </summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Follows a path of child names such as "a/b/c".</summary>
		public Transform FindChild(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
				if ((found = found.children.Find(c => c.name == part)) == null)
					return null;
			return found;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = Quaternion.Euler(rotation.eulerAngles + eulerAngles);
		}

		internal void Collect(List<GameObject> tree)
		{
			tree.Add(gameObject);
			foreach (Transform child in children)
				child.Collect(tree);
		}
	}
}
