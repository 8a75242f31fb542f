// Stand-in for the Unity engine's object model (Object, GameObject, components, Transform), only the
// members that the game's scripts call. There is no physics and no rendering: objects live in one list,
// the scene, which the frame loop (Host.cs) runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for null or destroyed, as the engine's objects test.</summary>
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		/// <summary>The first such component on an active object.</summary>
		public static Object FindObjectOfType(Type type)
		{
			return GameObject.scene.Where(g => g.active).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Destroys the object after t seconds of scaled time, at the end of that frame.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			PlayerLoop.destroys.Add(((GameObject)obj, Time.now + t));
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		/// <summary>Active itself and under active parents.</summary>
		public bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.FirstOrDefault(g => g.active && g.tag == tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		/// <summary>Calls the method on each MonoBehaviour of this object that has it, enabled or not.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(methodName, new[] { value });
			}
		}

		internal void Remove()
		{
			if (destroyed) return;
			scene.Remove(this);
			destroyed = true;
			foreach (Component component in components)
			{
				component.destroyed = true;
				(component as MonoBehaviour)?.Call("OnDestroy");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Its own object's first, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Tree(transform).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		private static IEnumerable<Transform> Tree(Transform t)
		{
			return new[] { t }.Concat(t.SelectMany(Tree));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls a method by name, private or public, as the engine does; none of that name is no call.</summary>
		internal object Call(string methodName, object[] args = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public void StartCoroutine(string methodName)
		{
			PlayerLoop.Resume(this, (IEnumerator)Call(methodName));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>World position and rotation; a parent does not move its children.</summary>
	public class Transform : Component, IEnumerable<Transform>
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator<Transform> GetEnumerator() => children.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		/// <summary>Turns forward toward the target, keeping up as up; a zero direction keeps the rotation.</summary>
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.x == 0 && d.y == 0 && d.z == 0) return;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0));
		}

		/// <summary>Moves by v in local space.</summary>
		public void Translate(Vector3 v)
		{
			position = position + rotation * v;
		}
	}

	public class Collider : Component { }

	/// <summary>No animation is played here.</summary>
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void SetTrigger(string name) { }
		public void SetInteger(string name, int value) { }
	}
}
