// Stand-in for the Unity engine, not Unity itself: the objects, the player loop and the scene
// switch, with only the members that src/ calls and those the host in example/ needs (marked
// *host*), written from how src/ calls them. See ../shared/unity-standin.md and README.md.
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
		public virtual string name { get; set; }

		// Copies a GameObject with its components and children. A RectTransform's anchoredPosition
		// is its localPosition here, so the position lands in either one.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Copy();
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		// Done at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null)
			{
				PlayerLoop.destroys.Add(((GameObject)obj, PlayerLoop.time + t));
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		// *host*: a RectTransform among the types makes it a UI object.
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type type in types.Where(t => t != typeof(RectTransform)))
			{
				Attach((Component)Activator.CreateInstance(type));
			}
			PlayerLoop.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf { get; private set; } = true;
		// *host*
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.components.Clear();
			copy.activeSelf = activeSelf;
			foreach (Component component in components)
			{
				copy.Attach(component.Clone());
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy().transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		internal void Remove()
		{
			if (destroyed)
			{
				return;
			}
			destroyed = true;
			PlayerLoop.objects.Remove(this);
			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.Remove();
			}
			transform.SetParent(null, false);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Run(this, routine);
		}

		// Start and Update are private in src/, found by name as Unity does.
		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	// Positions are kept local: src/ parents with worldPositionStays false. Only the
	// z rotation is turned by src/, and Rotate adds the angles as they come.
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; }
		// *host*: the children in order.
		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			return children.FirstOrDefault(c => c.name == n);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public void SetAsLastSibling()
		{
			SetParent(parent, false);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = new Quaternion(new Vector3(e.x + xAngle, e.y + yAngle, e.z + zAngle));
		}

		internal override Component Clone()
		{
			Transform copy = (Transform)base.Clone();
			copy.parent = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
		public Vector2 sizeDelta { get; set; }
	}

	// *host*: the player loop, in fixed frames of 1/60 s of game time.
	public static class PlayerLoop
	{
		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal float wake;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		static readonly List<Routine> routines = new List<Routine>();

		// The objects that have no parent, in the order they were made.
		public static List<GameObject> roots => objects.Where(o => o.transform.parent == null).ToList();
		public static int frameCount { get; private set; }
		public static float time => frameCount / 60f;

		// Drops every object, coroutine and pending switch, and turns the clock back to 0.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			frameCount = 0;
			SceneManager.pending = null;
		}

		// Runs one frame; true when it switched the scene at its end.
		public static bool Frame()
		{
			frameCount++;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				if (Alive(b))
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				if (Alive(b))
				{
					b.Call("Update");
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (frameCount >= r.frame && time >= r.wake)
				{
					Step(r);
				}
			}
			foreach (var d in destroys.Where(d => d.due <= time).ToList())
			{
				destroys.Remove(d);
				d.obj.Remove();
			}

			string next = SceneManager.pending;
			if (next == null)
			{
				return false;
			}
			SceneManager.pending = null;
			foreach (GameObject o in roots.Where(o => !o.kept))
			{
				o.Remove();
			}
			SceneManager.Build(next);
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!Alive(r.owner) || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frameCount + 1;
			r.wake = r.body.Current is WaitForSeconds w ? time + w.seconds : 0f;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// *host*: what each scene name builds, and the scene now shown.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string activeScene { get; private set; }
		internal static string pending;

		// The switch happens at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			pending = sceneName;
		}

		internal static void Build(string sceneName)
		{
			activeScene = sceneName;
			scenes[sceneName]();
		}
	}
}
