// Stand-in for the Unity 4 engine: one scene of objects and components, messages by name, frames and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(System.Type type) { return Engine.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		/// <summary>
		/// Empty here, whereas Unity keeps the target alive across scene loads; in this stub
		/// Engine.Clear destroys every object regardless.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		internal virtual void Refresh() { }

		internal object Call(string method)
		{
			// A name that no method matches is skipped silently, while Unity's SendMessage by
			// default logs an error when no component receives it.
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; Refresh(); } }
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine { public IEnumerator steps; public double until; public int frame; }
		internal bool live, awoken, started;
		List<Routine> routines = new List<Routine>();
		List<KeyValuePair<double, string>> invokes = new List<KeyValuePair<double, string>>();

		internal override void Refresh()
		{
			bool on = enabled && gameObject.activeInHierarchy;
			if (on == live)
				return;
			live = on;
			if (!on) {
				routines.Clear();
				Call("OnDisable");
				return;
			}
			// Awake waits here until the behaviour is both enabled and active, whereas Unity calls
			// it once the object is active even if the script is disabled.
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		public void StartCoroutine(IEnumerator steps) { Step(new Routine { steps = steps }); }
		public void StartCoroutine(string method) { StartCoroutine((IEnumerator)Call(method)); }
		public void StopAllCoroutines() { routines.Clear(); }
		public void Invoke(string method, float time) { invokes.Add(new KeyValuePair<double, string>(Engine.now + time, method)); }

		void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext())
				return;
			// Any yield other than WaitForSeconds, WaitForEndOfFrame included, waits for the next
			// frame here, whereas Unity resumes WaitForEndOfFrame at the end of the same frame.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = Engine.now + (wait == null ? 0 : wait.seconds);
			r.frame = Engine.frame;
			routines.Add(r);
		}

		internal void Resume()
		{
			foreach (Routine r in routines.ToArray())
				if (live && routines.Contains(r) && r.frame < Engine.frame && r.until <= Engine.now)
					Step(r);
			foreach (KeyValuePair<double, string> due in invokes.Where(i => i.Key <= Engine.now).ToArray()) {
				invokes.Remove(due);
				Call(due.Value);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Refresh();
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }

		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (Transform t in transform.Tree().ToArray())
				foreach (Component c in t.gameObject.components.ToArray())
					c.Refresh();
		}

		public void SendMessage(string method)
		{
			foreach (Component c in components.ToArray())
				c.Call(method);
		}

		/// <summary>
		/// An undefined tag just gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
	}

	public class Transform : Component
	{
		Transform up;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
				position = p;
				rotation = r;
				gameObject.SetActive(gameObject.activeSelf);
			}
		}

		public Vector3 position
		{
			// World position ignores the parents' localScale here, whereas Unity scales
			// localPosition by them.
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		/// <summary>
		/// Only a direct child's exact name matches here; Unity's lookup also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		internal IEnumerable<Transform> Tree()
		{
			yield return this;
			foreach (Transform c in children)
				foreach (Transform t in c.Tree())
					yield return t;
		}
	}

	/// <summary>What the host calls: play one frame of a given real length, or empty the scene.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static double now;
		internal static int frame;

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy); }

		public static void Frame(float seconds)
		{
			frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			List<MonoBehaviour> live = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live).ToList();
			foreach (MonoBehaviour b in live)
				if (b.live && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in live)
				if (b.live)
					b.Call("Update");
			foreach (MonoBehaviour b in live)
				b.Resume();
			Input.EndFrame();
		}

		public static void Clear()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear();
			now = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Reset();
		}
	}
}
