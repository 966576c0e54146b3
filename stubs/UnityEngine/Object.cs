// Stand-in for the game engine's object model (UnityEngine.Object, GameObject): a plain scene of objects, not a renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = cloneTree(go, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c)
					Engine.copyFields(c, (Component)pair.Value, map);
			clone.name = go.name + "(Clone)";
			clone.transform.position = position;
			Engine.goLive(clone);
			return original is GameObject ? clone : map[original];
		}

		static GameObject cloneTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(go.name, false);
			clone.activeSelf = go.activeSelf;
			map[go] = clone;
			clone.transform.parent = parent;
			foreach (Component c in go.components)
			{
				Component copy = c is Transform ? clone.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = clone;
				if (!(c is Transform))
					clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in go.transform.children.ToList())
				cloneTree(child.gameObject, clone.transform, map);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add(obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool live;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (live)
				Engine.goLive(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && live)
				Engine.awake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(req.type) == null)
					AddComponent(req.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (live)
				Engine.awake(this);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToList())
					received |= Engine.send(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.LastOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
