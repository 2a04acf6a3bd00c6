// Stand-in for the Unity engine's player loop: messages, frames, timers, 2D physics, mouse and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<string> shown = new List<string>();
		internal static string nextLevel;
		internal static Action<string> builder;
		internal static Vector2 mouse;
		internal static bool mouseDown, mouseUp;
		static List<(float due, int frame, MonoBehaviour owner, Action run)> timers = new List<(float, int, MonoBehaviour, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static GameObject pressed;
		static bool loading;
		static int frame;

		internal static void Show(string line)
		{
			shown.Add(line);
		}

		/// <summary>Calls the named message on a behaviour, whatever its access, if it has one.</summary>
		internal static void Send(Component target, string message, params object[] args)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void SendAll(GameObject target, string message, params object[] args)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
			{
				Send(behaviour, message, args);
			}
		}

		internal static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Behaviours().Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy);
		}

		/// <summary>Awake, then OnEnable, for every behaviour first found on an active object, outside a scene load.</summary>
		internal static void Wake()
		{
			if (loading)
			{
				return;
			}
			foreach (var behaviour in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
				Send(behaviour, "OnEnable");
			}
		}

		/// <summary>Runs on a later frame, once the delay has passed, unless its owner is destroyed.</summary>
		internal static void Later(MonoBehaviour owner, float delay, Action run)
		{
			timers.Add((Time.time + delay, frame, owner, run));
		}

		internal static void Load(string level)
		{
			nextLevel = null;
			objects.ToList().ForEach(Kill);
			timers.Clear();
			GUI.texts.Clear();
			Show("scene " + level);
			loading = true;
			builder(level);
			loading = false;
			Wake();
		}

		static void Kill(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			o.destroyed = true;
			if (o is GameObject gameObject)
			{
				gameObject.transform.children.ToList().ForEach(c => Kill(c.gameObject));
				gameObject.transform.parent = null;
				gameObject.components.ForEach(c => c.destroyed = true);
				objects.Remove(gameObject);
			}
			else
			{
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		internal static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var behaviour in Running().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			Physics();
			Mouse();
			foreach (var behaviour in Running())
			{
				Send(behaviour, "Update");
			}
			var due = timers.Where(t => t.frame < frame && t.due <= Time.time + 1e-4f).ToList();
			timers.RemoveAll(due.Contains);
			foreach (var timer in due.Where(t => t.owner is null || !t.owner.destroyed))
			{
				timer.run();
			}
			foreach (var behaviour in Running())
			{
				Send(behaviour, "LateUpdate");
			}
			GUI.texts.Clear();
			foreach (var behaviour in Running())
			{
				Send(behaviour, "OnGUI");
			}
			Input.keys.Clear();
			Input.touches.Clear();
			mouseDown = mouseUp = false;
			doomed.ForEach(Kill);
			doomed.Clear();
			if (nextLevel != null)
			{
				Load(nextLevel);
			}
		}

		static List<Collider2D> Colliders()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>
		/// Moves bodies by their velocity, then sends both objects of each pair that begins to overlap a
		/// trigger or collision message.
		/// </summary>
		static void Physics()
		{
			foreach (var body in objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
			{
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			}
			var colliders = Colliders();
			var moving = colliders.Select(c => c.rigidbody2D != null).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if ((moving[i] || moving[j]) && colliders[i].Overlaps(colliders[j]))
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			var begun = now.Where(p => !touching.Contains(p)).ToList();
			touching = now;
			foreach (var (a, b) in begun)
			{
				if (a.isTrigger || b.isTrigger)
				{
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		/// <summary>A press over a collider sends OnMouseDown to its object; the release sends OnMouseUp to that same object.</summary>
		static void Mouse()
		{
			if (mouseDown)
			{
				Vector2 point = Camera.main.ScreenToWorldPoint(mouse);
				pressed = Colliders().FirstOrDefault(c => c.OverlapPoint(point))?.gameObject;
				if (pressed != null)
				{
					SendAll(pressed, "OnMouseDown");
				}
			}
			if (mouseUp && pressed != null)
			{
				SendAll(pressed, "OnMouseUp");
				pressed = null;
			}
		}
	}

	/// <summary>The host's side of the engine stand-in: what the player program drives and reads.</summary>
	public static class Host
	{
		public static void SetSceneBuilder(Action<string> builder)
		{
			Engine.builder = builder;
		}

		/// <summary>The project's own layers, numbered from 8 after Unity's built-in ones.</summary>
		public static void SetLayers(params string[] names)
		{
			LayerMask.names = LayerMask.names.Take(8).Concat(names).ToArray();
		}

		public static void Load(string level)
		{
			Engine.Load(level);
		}

		public static void Step(float deltaTime)
		{
			Engine.Step(deltaTime);
		}

		/// <summary>Screen pixels, origin bottom-left; takes effect on the next frame.</summary>
		public static void Press(float x, float y)
		{
			Engine.mouse = new Vector2(x, y);
			Engine.mouseDown = true;
		}

		public static void Release()
		{
			Engine.mouseUp = true;
		}

		public static void Touch(float x, float y, TouchPhase phase)
		{
			Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		}

		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
		}

		public static void Pause()
		{
			foreach (var behaviour in Engine.Behaviours())
			{
				Engine.Send(behaviour, "OnApplicationPause", true);
			}
		}

		/// <summary>What was shown or heard since the last call: scene loads, sounds, urls, quit, log lines.</summary>
		public static List<string> TakeShown()
		{
			var lines = Engine.shown.ToList();
			Engine.shown.Clear();
			return lines;
		}

		/// <summary>The texts of the last GUI pass, in order.</summary>
		public static List<string> Gui()
		{
			return GUI.texts.ToList();
		}
	}
}
