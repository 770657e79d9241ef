// Stand-in for the Unity player: the frame loop, messages, coroutines, scene loading, Time, Screen, Application, Input and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the start program drives: it builds objects and prefabs, registers scene builders, then calls Frame.</summary>
	public static class Engine
	{
		internal static int nextId;
		internal static int frame;
		internal static string loading;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, GameObject> pressed = new Dictionary<int, GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builders that Application.LoadLevel calls by level name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>What print, Debug.Log and the sounds said; the reader empties it.</summary>
		public static readonly List<string> log = new List<string>();
		public static bool quit;

		/// <summary>An object outside the scene: it gets no messages and Find does not see it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>The live objects of the scene, in creation order.</summary>
		public static IEnumerable<GameObject> Scene => objects.Where(g => g.inScene).ToList();

		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			scripts.Clear();
			coroutines.Clear();
			pressed.Clear();
			scenes.Clear();
			log.Clear();
			quit = false;
			loading = null;
			frame = 0;
			Input.touches = new Touch[0];
			Input.pressed.Clear();
			PlayerPrefs.data = null;
		}

		public static void Frame()
		{
			if (loading != null) Load();
			for (int i = 0; i < scripts.Count; i++)
			{
				MonoBehaviour s = scripts[i];
				if (!s.started && s.awoken && Live(s))
				{
					s.started = true;
					Send(s, "Start");
				}
			}
			MouseEvents();
			// FixedUpdate runs exactly once per frame here, before the Rigidbody step. Unity calls
			// it on its own fixed timestep, which can mean zero or several times in a frame.
			foreach (MonoBehaviour s in Running()) if (Live(s)) Send(s, "FixedUpdate");
			foreach (Rigidbody r in Parts<Rigidbody>()) r.Step(Time.deltaTime);
			foreach (MonoBehaviour s in Running()) if (Live(s)) Send(s, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				GameObject owner = c.owner.gameObject;
				if (c.owner.destroyed || !owner.inScene || !owner.activeInHierarchy) coroutines.Remove(c);
				else if (frame > c.stepFrame && Time.time + 1e-4f >= c.resumeAt && (c.waitFor == null || c.waitFor.done)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Animator a in Parts<Animator>()) a.Advance(Time.deltaTime);
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			Sweep();
			frame++;
			Input.touches = new Touch[0];
			Input.pressed.Clear();
		}

		internal static Camera MainCamera() => Parts<Camera>().FirstOrDefault(c => c.enabled);

		static bool Live(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.inScene && s.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Running() => scripts.Where(s => s.started && Live(s)).ToList();

		static List<T> Parts<T>() where T : Component =>
			objects.Where(g => g.inScene && g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

		static void Load()
		{
			string name = loading;
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && g.inScene && !g.kept) Kill(g);
			Sweep();
			loading = null;
			if (scenes.TryGetValue(name, out Action build)) build();
			else Debug.Log("Level '" + name + "' couldn't be loaded");
		}

		static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(s => s.destroyed);
		}

		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				if (g.destroyed) return;
				foreach (Transform child in g.transform.Children.ToList()) Kill(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				g.transform.parent?.Children.Remove(g.transform);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>A touch that begins on a GUITexture sends it OnMouseDown; its release sends OnMouseUp.</summary>
		static void MouseEvents()
		{
			foreach (Touch t in Input.touches)
			{
				if (t.phase == TouchPhase.Began)
				{
					GUITexture hit = Parts<GUITexture>().Where(x => x.enabled && x.pixelInset.Contains(t.position)).OrderBy(x => x.id).LastOrDefault();
					if (hit == null) continue;
					pressed[t.fingerId] = hit.gameObject;
					SendAll(hit.gameObject, "OnMouseDown");
				}
				else if ((t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) && pressed.Remove(t.fingerId, out GameObject g) && g)
					SendAll(g, "OnMouseUp");
			}
		}

		/// <summary>Calls the method on each script of the object that has it.</summary>
		internal static void SendAll(GameObject g, string method)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				if (Live(m)) Send(m, method);
		}

		static void Send(MonoBehaviour m, string method)
		{
			if (!methods.TryGetValue((m.GetType(), method), out MethodInfo mi))
				methods[(m.GetType(), method)] = mi = m.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (mi == null) return;
			try
			{
				if (mi.Invoke(m, null) is IEnumerator routine) StartCoroutine(m, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e) =>
			log.Add(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour m) scripts.Add(m);
		}

		/// <summary>Awake for each script of an active object in the scene that has not had it.</summary>
		internal static void Wake(GameObject g)
		{
			if (!g.inScene || !g.activeInHierarchy) return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (m.awoken) continue;
				m.awoken = true;
				Send(m, "Awake");
			}
			foreach (Transform child in g.transform.Children.ToList()) Wake(child.gameObject);
		}

		internal static GameObject Copy(GameObject original, Vector3? position = null, Quaternion? rotation = null)
		{
			GameObject copy = CopyTree(original, null);
			copy.name = original.name + "(Clone)";
			if (position != null) copy.transform.position = position.Value;
			if (rotation != null) copy.transform.rotation = rotation.Value;
			Wake(copy);
			return copy;
		}

		/// <summary>Each component is a member-wise copy bound to the new object.</summary>
		static GameObject CopyTree(GameObject original, Transform parent)
		{
			var g = new GameObject(original.name);
			if (!original.activeSelf) g.SetActive(false);
			g.transform.CopyLocal(original.transform, parent);
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				// A member-wise clone keeps references to the original's objects. Unity's
				// Instantiate instead points references within the copied hierarchy at the new
				// copies.
				var copy = (Component)c.Clone();
				copy.gameObject = g;
				if (copy is MonoBehaviour m) m.awoken = m.started = false;
				g.components.Add(copy);
				Added(copy);
			}
			foreach (Transform child in original.transform.Children) CopyTree(child.gameObject, g.transform);
			return g;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.stepFrame = frame;
			try
			{
				c.done = !c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				c.done = true;
			}
			if (c.done) return;
			object current = c.routine.Current;
			c.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0;
			c.waitFor = current as Coroutine;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is fixed at 1/30 s, so every frame is the same length. In Unity, deltaTime is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 30f;
		/// <summary>
		/// This comes from the frame count, so 90 frames read as 3.00 s whatever the wall clock
		/// says. Unity's Time.time follows elapsed time.
		/// </summary>
		public static float time => Engine.frame / 30f;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1280×720. Unity reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum SystemLanguage
	{
		English,
		Russian
	}

	public static class Application
	{
		/// <summary>
		/// The language is taken from the LANG environment variable. Unity asks the operating
		/// system.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;

		public static bool isLoadingLevel => Engine.loading != null;

		/// <summary>Takes effect at the start of the next frame.</summary>
		public static void LoadLevel(string name) => Engine.loading = name;

		/// <summary>
		/// This only raises a flag that ends Program's command loop. Unity's Quit closes the
		/// player.
		/// </summary>
		public static void Quit() => Engine.quit = true;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>The example sets the touches and keys of the next frame; the frame clears them.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.log.Add(message?.ToString());
	}
}
