// Stand-in for the game engine's player loop: the host side that runs a scene (frames of game time, messages,
// coroutines, deferred destroys, key presses, taps, pause and quit), the prefab loader and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float fixedStep = 0.02f;
		public static bool verbose;
		public static int frameCount;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static double clock;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The behaviours of the scene, in the order their objects came in.</summary>
		static List<MonoBehaviour> behaviours(bool running)
		{
			return scene.SelectMany(go => go.components).OfType<MonoBehaviour>()
				.Where(b => !running || (b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)).ToList();
		}

		/// <summary>One frame: Start for new behaviours, Update, coroutines, then the destroys asked for.</summary>
		public static void frame()
		{
			frameCount++;
			clock += fixedStep;
			Time.time = (float)clock;
			Time.deltaTime = fixedStep;
			Input.down = pressed;
			pressed = new HashSet<KeyCode>();
			foreach (MonoBehaviour b in behaviours(true))
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours(true))
				if (b.started)
					send(b, "Update");
			foreach (Coroutine co in coroutines.ToList())
				if (coroutines.Contains(co) && co.ready())
					step(co);
			destroyPending();
			Input.down = new HashSet<KeyCode>();
		}

		public static void runSeconds(float seconds)
		{
			for (int i = (int)Math.Round(seconds / fixedStep); i > 0; i--)
				frame();
		}

		/// <summary>The key reads as pressed during the next frame.</summary>
		public static void pressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		/// <summary>A tap on an object: the engine sends it OnMouseUpAsButton.</summary>
		public static void tap(GameObject go)
		{
			go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		}

		public static void pause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours(true))
				send(b, "OnApplicationPause", paused);
		}

		public static void quit()
		{
			foreach (MonoBehaviour b in behaviours(true))
				send(b, "OnApplicationQuit");
		}

		public static void setEditor(bool isEditor)
		{
			Application.isEditor = isEditor;
		}

		/// <summary>The live objects, oldest first.</summary>
		public static IEnumerable<GameObject> liveObjects
		{
			get { return scene.ToList(); }
		}

		/// <summary>Destroys everything and clears what the engine and the stand-ins of the plug-ins kept.</summary>
		public static void reset()
		{
			destroyQueue.AddRange(scene.Where(go => go.transform.parent == null));
			destroyPending();
			scene.Clear();
			coroutines.Clear();
			pressed.Clear();
			PlayerPrefs.DeleteAll();
			Social.bestScores.Clear();
			Debug.errors.Clear();
			Application.isEditor = false;
			Application.loadedLevel = null;
			Application.openedUrls.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.systemLanguage = SystemLanguage.English;
			clock = 0;
			Time.time = 0;
			frameCount = 0;
			Prime31.FacebookService.reset();
			Prime31.FlurryAnalytics.reset();
			EtceteraAndroid.reset();
			NativeShareAndroid.reset();
			StoreBilling.reset();
			Bee7OfferWall.reset();
			TapjoyOfferWall.reset();
		}

		/// <summary>
		/// A prefab asset (not live) with the given components; every unset serialized reference is filled by a
		/// blank placeholder named after the field. Arrays are left to the host.
		/// </summary>
		public static GameObject loadPrefab(string name, params Type[] components)
		{
			var go = new GameObject(name, false);
			foreach (Type type in components)
				addComponent(go, type);
			return go;
		}

		/// <summary>Adds a component to a prefab and fills its unset references as loadPrefab does.</summary>
		public static Component addComponent(GameObject prefab, Type type)
		{
			Component c = prefab.AddComponent(type);
			fill(c);
			return c;
		}

		static void fill(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector)) || !typeof(Object).IsAssignableFrom(t))
					continue;
				if (!typeof(GameObject).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t))
				{
					var asset = (Object)Activator.CreateInstance(t, true);
					asset.name = f.Name;
					f.SetValue(c, asset);
					continue;
				}
				Component owner = t == typeof(Transform) ? null : ancestors(c.transform).Select(a => a.gameObject.GetComponent(t)).FirstOrDefault(o => o != null);
				if (owner != null)
				{
					f.SetValue(c, owner);
					continue;
				}
				var child = new GameObject(f.Name, false);
				child.transform.parent = c.transform;
				if (t == typeof(GameObject))
					f.SetValue(c, child);
				else if (t == typeof(Transform))
					f.SetValue(c, child.transform);
				else
				{
					Component added = child.AddComponent(t);
					f.SetValue(c, added);
					fill(added);
				}
			}
		}

		static IEnumerable<Transform> ancestors(Transform t)
		{
			for (; t != null; t = t.parent)
				yield return t;
		}

		internal static void goLive(GameObject root)
		{
			foreach (Transform t in hierarchy(root.transform))
			{
				t.gameObject.live = true;
				scene.Add(t.gameObject);
			}
			awake(root);
		}

		static IEnumerable<Transform> hierarchy(Transform t)
		{
			yield return t;
			foreach (Transform child in t.children.ToList())
				foreach (Transform d in hierarchy(child))
					yield return d;
		}

		/// <summary>Awake for the components of active objects that have not had it.</summary>
		internal static void awake(GameObject root)
		{
			foreach (Transform t in hierarchy(root.transform).Where(t => t.gameObject.activeInHierarchy).ToList())
				foreach (Component c in t.gameObject.components.ToList())
					if (!c.awoken)
					{
						c.awoken = true;
						send(c, "Awake");
					}
		}

		internal static void destroyPending()
		{
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (obj.destroyed)
					continue;
				if (obj is GameObject go)
				{
					foreach (Transform t in hierarchy(go.transform).ToList())
					{
						foreach (Component c in t.gameObject.components.ToList())
						{
							if (c.awoken)
								send(c, "OnDestroy");
							c.destroyed = true;
						}
						t.gameObject.destroyed = true;
						scene.Remove(t.gameObject);
					}
					go.transform.parent = null;
				}
				else if (obj is Component c)
				{
					c.gameObject.components.Remove(c);
					if (c.awoken)
						send(c, "OnDestroy");
					c.destroyed = true;
				}
			}
		}

		internal static void step(Coroutine co)
		{
			if (!co.owner || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
			{
				coroutines.Remove(co);
				return;
			}
			int yieldFrame = frameCount;
			object current = co.routine.Current;
			if (current is WaitForSeconds wait)
			{
				double until = clock + wait.seconds - 1e-4;
				co.ready = () => frameCount > yieldFrame && clock >= until;
			}
			else if (current is WWW www)
				co.ready = () => frameCount > yieldFrame && www.request.Wait(TimeSpan.FromSeconds(10));
			else
				co.ready = () => frameCount > yieldFrame;
			if (!coroutines.Contains(co))
				coroutines.Add(co);
		}

		internal static MethodInfo findMethod(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = found;
			}
			return found;
		}

		/// <summary>Calls a message on a component; as the engine does, an exception is logged and the frame goes on.</summary>
		internal static bool send(Component c, string name, object value = null)
		{
			MethodInfo m = findMethod(c.GetType(), name);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine && c is MonoBehaviour mb)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		/// <summary>Copies a component into its clone; references into the cloned hierarchy point at the clones.</summary>
		internal static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engineField = t.Assembly == typeof(Engine).Assembly;
					if ((f.IsPublic || engineField) && !(t == typeof(Transform) && !f.IsPublic))
						f.SetValue(to, remap(f.GetValue(from), map));
				}
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object clone) ? clone : o;
			if (value is Array array)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
