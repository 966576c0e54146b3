// Stand-in for the game engine's components (Component, Transform, Behaviour, MonoBehaviour with coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Adds positions only and ignores the parent's rotation and scale, unlike Unity, whose
			// world position takes them into account.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			// Matches direct children by exact name only; Unity's Find also accepts a path of
			// names separated by slashes.
			return children.FirstOrDefault(t => t.gameObject.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal Func<bool> ready;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = this };
			Engine.step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.RemoveAll(co => co.owner == this && co.routine.GetType().Name.StartsWith("<" + methodName + ">"));
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.RemoveAll(co => co.owner == this);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];

		public Material material
		{
			get
			{
				// Returns the first material itself and makes a blank one when none is set,
				// whereas Unity's getter returns a copy made for this renderer.
				if (materials.Length == 0 || materials[0] == null)
					materials = new Material[] { new Material() };
				return materials[0];
			}
			set { materials = new Material[] { value }; }
		}
	}

	[RequireComponent(typeof(Renderer))]
	public class TextMesh : Component
	{
		public string text;
		public float characterSize = 1;
	}

	/// <summary>Clips are blank here: one played ends at once; what was played is kept.</summary>
	public class Animation : Behaviour
	{
		public List<string> played = new List<string>();

		public bool isPlaying { get { return false; } }

		public void Play()
		{
			played.Add("");
		}

		public void Play(string clip)
		{
			played.Add(clip);
		}

		public void CrossFade(string clip)
		{
			played.Add(clip);
		}

		public void Stop()
		{
		}
	}

	public class ParticleSystem : Component
	{
		public int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
