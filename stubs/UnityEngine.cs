// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement). It is not Unity:
// it holds only the members that the game's scripts call, and the few that the host program needs to build a
// scene and run its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		private static bool Alive(Object o) => !(o is null) && !o.destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || b is null ? !Alive(a) && !Alive(b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => base.Equals(other);

		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only the object's own components are cloned, and only shallowly, unlike Unity, which
			// copies the children too and points references inside the copy at the new objects.
			foreach (Component component in original.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour behaviour)
				{
					behaviour.started = false;
					Engine.behaviours.Add(behaviour);
					Engine.Send(behaviour, "Awake");
				}
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake is sent here, unlike Unity, which calls it at once when a component is
			// added to an active object; objects built during a scene load get Awake from Engine
			// afterwards.
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Turning an object back on sends no OnEnable, unlike Unity.
			if (was && !value)
			{
				Disabled(this);
			}
		}

		// The object and its active children stop their coroutines and get OnDisable.
		private static void Disabled(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
			{
				Engine.Stop(behaviour, null);
				Engine.Send(behaviour, "OnDisable");
			}
			foreach (Transform child in gameObject.transform.children.Where(c => c.gameObject.activeSelf).ToList())
			{
				Disabled(child.gameObject);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				T component = t.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default;
		}
	}

	// A child's position does not follow its parent.
	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		private Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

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

		public Vector3 up => rotation * Vector3.up;

		public Vector3 right => rotation * new Vector3(1f, 0f, 0f);

		public Transform GetChild(int index) => children[index];

		public void Rotate(Vector3 eulers)
		{
			rotation *= Quaternion.AngleAxis(eulers.y, Vector3.up) * Quaternion.AngleAxis(eulers.x, new Vector3(1f, 0f, 0f)) * Quaternion.AngleAxis(eulers.z, Vector3.forward);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);

		public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Send(this, methodName), methodName);

		public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Run(this, Calls(methodName, time, repeatRate), null);

		private IEnumerator Calls(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
			while (repeatRate >= 0f)
			{
				yield return new WaitForSeconds(repeatRate);
				Engine.Send(this, methodName);
			}
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Material
	{
		public Color color;
	}

	public class SpriteRenderer : Component
	{
		public Material material = new Material();
	}

	// A body of mass 1. Each frame it moves by its velocity.
	public class Rigidbody2D : Component
	{
		/// <summary>
		/// No gravity acts on this body, unlike Unity, where a dynamic body falls by default.
		/// </summary>
		public Vector2 velocity;

		public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
	}

	// A circle.
	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class LineRenderer : Component
	{
		public float startWidth;

		public bool enabled = true;

		private Vector3[] points = new Vector3[0];

		public int positionCount
		{
			get => points.Length;
			set => Array.Resize(ref points, value);
		}

		public void SetPosition(int index, Vector3 position) => points[index] = position;
	}

	public class Animator : Component
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
			Console.WriteLine("animation: " + gameObject.name + " " + stateName);
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// This stays true until Stop is called, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + gameObject.name);
		}

		public void Stop() => isPlaying = false;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		/// <summary>
		/// Does nothing, unlike Unity, which writes the prefs to storage; here they live only in
		/// memory for the process.
		/// </summary>
		public static void Save()
		{
		}

		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		// Set by Quit, for the host's loop to end. The process goes on.
		public static bool hasQuit;

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Engine.behaviours.ToList())
			{
				Engine.Send(behaviour, "OnApplicationQuit");
			}
			hasQuit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime => Engine.frameSeconds * timeScale;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float value => (float)random.NextDouble();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		public static float Floor(float f) => MathF.Floor(f);
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude => MathF.Sqrt(x * x + y * y);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// A turn of angle degrees about a unit axis.
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360f;
			float sin = MathF.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z, a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Quaternion turned = rotation * new Quaternion(point.x, point.y, point.z, 0f) * new Quaternion(0f - rotation.x, 0f - rotation.y, 0f - rotation.z, rotation.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color green => new Color(0f, 1f, 0f);

		public static Color white => new Color(1f, 1f, 1f);

		public static Color HSVToRGB(float H, float S, float V)
		{
			float h = H * 6f;
			float f = h - MathF.Floor(h);
			float p = V * (1f - S);
			float q = V * (1f - S * f);
			float t = V * (1f - S * (1f - f));
			return ((int)MathF.Floor(h) % 6) switch
			{
				0 => new Color(V, t, p),
				1 => new Color(q, V, p),
				2 => new Color(p, V, t),
				3 => new Color(p, q, V),
				4 => new Color(t, p, V),
				_ => new Color(V, p, q),
			};
		}
	}

	/// <summary>
	/// Stands in for the engine's player loop. The host builds scenes into it and runs its frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		private static readonly List<Routine> routines = new List<Routine>();

		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static float frameSeconds;

		private static int frame;

		/// <summary>
		/// Runs a frame of that many seconds: bodies move and triggers fire, every active behaviour gets Start once
		/// and then Update, and coroutines and invokes go on in scaled time. A LoadScene takes effect at its end, and
		/// then it returns true.
		/// </summary>
		public static bool Frame(float seconds)
		{
			frameSeconds = seconds;
			frame++;
			Physics();
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
					Send(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToList())
			{
				// A wait begins to count in the frame after it was set.
				if (!routine.done && routine.frame != frame && routine.owner.gameObject.activeInHierarchy && (routine.wait -= Time.deltaTime) <= 0.0001f)
				{
					routine.Step();
				}
			}
			routines.RemoveAll(r => r.done);
			return Load();
		}

		private static void Physics()
		{
			List<GameObject> active = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (Rigidbody2D body in active.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			List<Collider2D> colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i];
					Collider2D b = colliders[j];
					if (Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
						{
							// Any two overlapping colliders trigger each other, unlike Unity,
							// which needs a Rigidbody2D on one of them and isTrigger set.
							Trigger(a, b);
							Trigger(b, a);
						}
					}
				}
			}
			touching = now;
		}

		private static void Trigger(Collider2D self, Collider2D other)
		{
			foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				Send(behaviour, "OnTriggerEnter2D", other);
			}
		}

		// The old scene's objects are destroyed, its active behaviours first getting OnDisable; then the new scene
		// is built and each behaviour wakes in creation order.
		private static bool Load()
		{
			int index = SceneManager.pending;
			if (index < 0)
			{
				return false;
			}
			SceneManager.pending = -1;
			foreach (GameObject gameObject in objects.ToList())
			{
				if (gameObject.activeInHierarchy)
				{
					gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnDisable"));
				}
				// No OnDestroy is sent, unlike Unity, which calls it after OnDisable when a scene
				// unloads.
				gameObject.destroyed = true;
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			SceneManager.active = index;
			SceneManager.scenes[index].build();
			behaviours.ToList().ForEach(b => Send(b, "Awake"));
			return true;
		}

		// Calls a message method by name, private or not, if the behaviour has it.
		internal static object Send(MonoBehaviour behaviour, string method, params object[] args)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return found?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps, string name)
		{
			Routine routine = new Routine { owner = owner, steps = steps, name = name };
			routines.Add(routine);
			routine.Step();
		}

		// Stops the owner's coroutines started under that name, or all of them when name is null.
		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Routine routine in routines.Where(r => r.owner == owner && (name == null || r.name == name)))
			{
				routine.done = true;
			}
		}

		private class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator steps;

			public string name;

			public float wait;

			public int frame;

			public bool done;

			// Runs up to the next yield. A WaitForSeconds waits that many scaled seconds; anything else, one frame.
			public void Step()
			{
				if (!steps.MoveNext())
				{
					done = true;
				}
				wait = (steps.Current as WaitForSeconds)?.seconds ?? 0f;
				frame = Engine.frame;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;

		public Color color;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;

		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// The scenes in build order, each with what builds it. The host fills this.
		/// </summary>
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();

		internal static int pending = -1;

		internal static int active = -1;

		public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
			{
				Console.WriteLine("error: no scene at build index " + sceneBuildIndex);
				return;
			}
			pending = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));
	}
}
