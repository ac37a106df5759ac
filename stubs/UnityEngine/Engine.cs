// Stands in for the Unity engine (not rebuilt): the frame loop, time, input, physics and scene loading that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(); // Scene builders by name, registered by the host
		public static List<GameObject> objects = new List<GameObject>(); // Root objects of the loaded scene
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string scene, nextScene;
		internal static int frame;
		static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		public static void Load(string name)
		{
			objects = new List<GameObject>();
			touching.Clear();
			scene = name;
			nextScene = null;
			frame = 0;
			scenes[name]();
			Wake();
		}

		// Awake once for each new active behaviour, before any Start
		static void Wake()
		{
			foreach (var b in Behaviours().Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		// The active objects of the loaded scene, each before its children
		public static IEnumerable<GameObject> Active() => Active(objects);

		static IEnumerable<GameObject> Active(IEnumerable<GameObject> list) =>
			list.Where(g => g.activeSelf).SelectMany(g => Active(g.transform.children.Select(t => t.gameObject)).Prepend(g));

		static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		// Calls a message by its name, private or public
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Wake();
				foreach (var b in Behaviours().Where(b => !b.started))
				{
					b.started = true;
					Send(b, "Start");
				}
				foreach (var b in Behaviours())
					Send(b, "FixedUpdate");
				Physics();
				foreach (var b in Behaviours())
					Send(b, "Update");
				Input.last = new HashSet<string>(Input.buttons);
				foreach (var g in destroyed)
					objects.Remove(g);
				destroyed.Clear();
				if (nextScene != null)
					Load(nextScene);
			}
		}

		// Moves bodies by their velocity and tells both objects when two circles begin to overlap
		static void Physics()
		{
			var active = Active().ToList();
			foreach (var g in active)
			{
				var body = g.GetComponent<Rigidbody2D>();
				if (body != null)
					g.transform.position += body.velocity * Time.deltaTime;
			}
			var colliders = active.SelectMany(g => g.components.OfType<CircleCollider2D>()).ToList();
			var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (((Vector2)(a.transform.position - b.transform.position)).magnitude >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>())
						Send(behaviour, "OnTriggerEnter2D", b);
					foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>())
						Send(behaviour, "OnTriggerEnter2D", a);
				}
			touching = now;
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad => Engine.frame * deltaTime;
	}

	// Axes and held buttons, set by the host
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		internal static HashSet<string> last = new HashSet<string>();

		public static float GetAxisRaw(string axis) => axes.TryGetValue(axis, out float value) ? value : 0f;
		public static bool GetButton(string button) => buttons.Contains(button);
		public static bool GetButtonDown(string button) => buttons.Contains(button) && !last.Contains(button);
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };

		// The scene is replaced at the end of the frame
		public static void LoadScene(string name) => Engine.nextScene = name;
	}
}
