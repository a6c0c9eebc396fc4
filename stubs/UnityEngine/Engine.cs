// Stand-in for Unity's engine (UnityEngine), not Unity itself: the objects, messages, coroutines and scene
// loading that the game's scripts in src/ call, and the frame loop that the host (example/) drives.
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

		// Gone at the end of the frame, with its children.
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Component AddComponent(Type componentType)
		{
			Component part = (Component)Activator.CreateInstance(componentType);
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public void SetActive(bool value) { activeSelf = value; }

		// Reaches private methods by name, as Unity's messages do.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				script.Call(methodName, value);
		}

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeSelf);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs to the first yield at once; the rest is resumed after Update once its wait is over.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		internal void Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Engine.Report(this, e.InnerException); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position, forward = new Vector3(0f, 0f, 1f);
		public Transform parent;

		public void LookAt(Transform target) { forward = (target.position - position).normalized; }
	}

	// The host's side of the stand-in: scenes, frames, trigger contacts, and what a player hears.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int pending = -1;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly HashSet<(GameObject trigger, Collider other)> contacts = new HashSet<(GameObject, Collider)>();
		static Action<int> build;
		static double clock;

		// A new run: every object gone, scene 0 built by the host's builder.
		public static void Boot(string[] scenes, Action<int> builder)
		{
			objects.Clear(); doomed.Clear(); routines.Clear(); contacts.Clear(); log.Clear();
			clock = 0; Time.timeScale = 1f; Application.isQuitting = false;
			SceneManager.names = scenes;
			build = builder;
			SceneManager.LoadScene(0);
			Settle();
		}

		// The ball enters or leaves a trigger; while inside, OnTriggerStay reaches it every step.
		public static void Trigger(GameObject trigger, Collider other, bool enter)
		{
			if (enter ? contacts.Add((trigger, other)) : contacts.Remove((trigger, other)))
				trigger.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", other);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Send("FixedUpdate");
			foreach (Rigidbody body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
				body.transform.position += body.velocity * Time.deltaTime;
			foreach (var (trigger, other) in contacts.ToList())
				trigger.SendMessage("OnTriggerStay", other);
			Send("Update");
			var due = routines.FindAll(r => r.due <= clock);
			routines.RemoveAll(r => r.due <= clock);
			foreach (var r in due.Where(r => objects.Contains(r.owner.gameObject)))
				Resume(r.owner, r.routine);
			Settle();
			Input.buttons.Clear();
			Input.axes.Clear();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
			}
			catch (Exception e) { Report(owner, e); }
		}

		// Printed and the frame goes on, as Unity's console does.
		internal static void Report(MonoBehaviour script, Exception e) { log.Add(script.GetType().Name + ": " + e.GetType().Name + ": " + e.Message); }

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

		static void Send(string message)
		{
			foreach (MonoBehaviour script in Live().Where(s => s.started))
				script.Call(message);
		}

		static bool Under(GameObject o, Predicate<GameObject> test) => o != null && (test(o) || Under(o.transform.parent?.gameObject, test));

		// The frame's end: Destroy, then a pending scene load (Awake for all its scripts), then Start.
		static void Settle()
		{
			objects.RemoveAll(o => Under(o, doomed.Contains));
			doomed.Clear();
			if (pending >= 0)
			{
				objects.RemoveAll(o => !Under(o, p => p.kept));
				SceneManager.active = pending;
				pending = -1;
				build(SceneManager.active);
				foreach (MonoBehaviour script in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => !s.awoken).ToList())
				{
					script.awoken = true;
					script.Call("Awake");
				}
			}
			foreach (MonoBehaviour script in Live().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			contacts.RemoveWhere(c => !objects.Contains(c.trigger));
		}
	}
}
