// Stand-in for the Unity engine's player loop: the scene, the messages it sends each frame, Invoke, pending
// destroys, level loads and the physics contacts. Not Unity; the host (example/) builds the scenes and calls Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scene's objects in the order in which they entered it.</summary>
		static readonly List<GameObject> scene = new List<GameObject>();

		static readonly List<(MonoBehaviour target, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();

		static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();

		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static int pendingLevel = -1;

		/// <summary>The build settings' scene list, and what builds scene N; both set by the host.</summary>
		public static string[] SceneNames = new string[0];

		public static Action<int> BuildScene = index => { };

		public static bool Quitting;

		/// <summary>The GUI buttons drawn in the last frame, with their rects from the top left.</summary>
		public static readonly List<(string label, Rect rect)> Buttons = new List<(string, Rect)>();

		public static IEnumerable<GameObject> Active => scene.Where(g => g.active && !g.destroyed);

		/// <summary>Puts an object and its children into the scene.</summary>
		public static GameObject Enter(GameObject root)
		{
			scene.Add(root);
			foreach (Transform child in root.transform.children)
				Enter(child.gameObject);
			return root;
		}

		/// <summary>Destroys every scene object and builds the scene with that index.</summary>
		public static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject root in scene.Where(g => g.transform.parent == null).ToList())
				Kill(root);
			scene.Clear();
			invokes.Clear();
			doomed.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Time.sinceLoad = 0;
			Console.WriteLine($"scene {index} {SceneNames[index]}");
			BuildScene(index);
		}

		/// <summary>One frame of 1/60 s: Awake and Main, Start, FixedUpdate, contacts, Update, invokes, OnGUI, then destroys and a level load.</summary>
		public static void Frame()
		{
			Time.now += Time.deltaTime;
			Time.sinceLoad += Time.deltaTime;
			foreach (GameObject g in Active.Where(g => !g.awoken).ToList())
			{
				g.awoken = true;
				foreach (Component component in g.components.ToList())
				{
					Send(component, "Awake");
					Send(component, "Main");
				}
			}
			foreach (Behaviour behaviour in Behaviours(false))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			SendAll("FixedUpdate");
			Contacts();
			SendAll("Update");
			foreach (var call in invokes.ToList())
			{
				if (call.target.destroyed)
					invokes.Remove(call);
				else if (call.due <= Time.now + 1e-9)
				{
					invokes.Remove(call);
					if (call.rate >= 0)
						invokes.Add((call.target, call.method, call.due + call.rate, call.rate));
					Send(call.target, call.method);
				}
			}
			Buttons.Clear();
			SendAll("OnGUI");
			foreach (var entry in doomed.Where(d => d.due <= Time.now + 1e-9).ToList())
			{
				doomed.Remove(entry);
				Kill(entry.target);
			}
			scene.RemoveAll(g => g.destroyed);
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		internal static void Destroy(Object target, float seconds) => doomed.Add((target, Time.now + seconds));

		internal static void Schedule(MonoBehaviour target, string method, float time, float rate) =>
			invokes.Add((target, method, Time.now + time, rate));

		static void Kill(Object target)
		{
			if (target is GameObject g)
			{
				g.transform.parent = null;
				foreach (Transform child in g.transform.children.ToList())
					Kill(child.gameObject);
				g.components.ForEach(c => c.destroyed = true);
			}
			else if (target is Component c)
				c.gameObject.components.Remove(c);
			target.destroyed = true;
		}

		/// <summary>The enabled behaviours on active objects, started or not yet started; checked again as each is reached.</summary>
		static IEnumerable<Behaviour> Behaviours(bool started) =>
			Active.SelectMany(g => g.components.OfType<Behaviour>()).ToList()
				.Where(b => b.enabled && !b.destroyed && b.gameObject.active && b.started == started);

		static void SendAll(string message)
		{
			foreach (Behaviour behaviour in Behaviours(true))
				Send(behaviour, message);
		}

		/// <summary>Finds the message by name, as the engine does, at any visibility.</summary>
		static void Send(Component target, string message, params object[] arguments)
		{
			if (!methods.TryGetValue((target.GetType(), message), out MethodInfo method))
				methods[(target.GetType(), message)] = method = target.GetType()
					.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
			try
			{
				method?.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine($"{target.GetType().Name}.{message}: {e.InnerException}");
			}
		}

		/// <summary>Sends OnCollisionEnter to every component of both objects when two colliders start to overlap.</summary>
		static void Contacts()
		{
			var colliders = Active.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					float reach = a.radius + b.radius;
					if ((a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						Collide(a, b);
						Collide(b, a);
					}
				}
			touching = now;
		}

		static void Collide(SphereCollider self, SphereCollider other)
		{
			Vector3 here = self.transform.position, there = other.transform.position;
			Vector3 normal = here - there;
			var contact = new ContactPoint { point = (here + there) * 0.5f, normal = normal * (1 / MathF.Max(1e-6f, MathF.Sqrt(normal.sqrMagnitude))) };
			var collision = new Collision { gameObject = other.gameObject, contacts = new[] { contact } };
			foreach (Component component in self.gameObject.components.ToList())
				if (!component.destroyed)
					Send(component, "OnCollisionEnter", collision);
		}
	}
}
