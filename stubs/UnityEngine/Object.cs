// Stand-in for Unity's object model (UnityEngine): objects, game objects, components and behaviours.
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

		public string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Live(a) == Live(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static object Live(Object o) { return o is null || o.destroyed ? null : o; }

		/// <summary>Destroyed at the end of the frame, children included.</summary>
		public static void Destroy(Object o)
		{
			Engine.doomed.Add(o);
		}

		/// <summary>
		/// A new active copy of a game object or of the object that holds a component: new components with
		/// the original's public fields copied, private state fresh, woken at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var component = original as Component;
			var source = component is null ? (GameObject)original : component.gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer, active = false };
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (var from in source.components.Skip(1))
			{
				var to = copy.AddComponent(from.GetType());
				foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(to, field.GetValue(from));
				}
			}
			// The copy is always activated and the rotation is ignored, unlike Unity, where a
			// clone of an inactive original stays inactive; children are not copied either.
			copy.SetActive(true);
			return component is null ? copy : copy.components[source.components.IndexOf(component)];
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			// Inactive objects are included here, unlike Unity, which returns only active ones.
			return Engine.objects.SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Wake();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>This object's own component first, then its children's, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			return new[] { GetComponent<T>() }.Concat(transform.children.Select(c => c.GetComponentInChildren<T>())).FirstOrDefault(t => t != null);
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		/// <summary>
		/// Position is stored as is and does not follow the parent, unlike Unity, where moving a
		/// parent moves its children.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.Later(this, time, () => Engine.Send(this, methodName));
		}

		/// <summary>Runs to its first yield at once; a WaitForSeconds resumes it after that much game time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				var wait = routine.Current as WaitForSeconds;
				Engine.Later(this, wait is null ? 0 : wait.seconds, () => StartCoroutine(routine));
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored, unlike Unity, which adds it when the component is added.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
