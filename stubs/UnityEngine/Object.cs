// Stand-in for the Unity engine: objects, components, transforms and coroutines, as far as the
// game's scripts use them. Host.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get => _name; set => _name = value; }
		internal virtual bool Dead => destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.Dead;
			bool bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => ReferenceEquals (this, other);
		public override int GetHashCode () => base.GetHashCode ();

		internal Object Copy () => (Object)MemberwiseClone ();

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here, and a component fails this cast; Unity clones
			// the component's object and returns the copy's component.
			GameObject clone = Host.Clone ((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Awaken (clone);
			return clone;
		}

		public static void Destroy (Object obj, float t = 0f) {
			if (obj is not null) {
				Host.destroys.Add ((obj, Time.time + t));
			}
		}

		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;

		public static T[] FindObjectsOfType<T> () where T : Component =>
			Host.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		internal bool inScene;
		bool active = true;

		public GameObject (string name = "New Game Object", params Type[] components) {
			this.name = name;
			transform = (Transform)Attach (components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ());
			inScene = !Host.buildingAsset;
			if (inScene) {
				Host.objects.Add (this);
			}
			foreach (Type type in components.Where (t => t != typeof (RectTransform))) {
				AddComponent (type);
			}
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !Dead && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			active = value;
			Host.Awaken (this);
		}

		Component Attach (Component component) {
			component.gameObject = this;
			this.components.Add (component);
			return component;
		}

		public Component AddComponent (Type type) {
			Component component = Attach ((Component)Activator.CreateInstance (type));
			Host.Awaken (this);
			return component;
		}
		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// This walks inactive children as well; Unity's GetComponentInChildren without
		/// includeInactive skips inactive objects.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				if (found != null) {
					break;
				}
				found = child.gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}

		// Calls the method by name on every script of this object, as a UI button's click would.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				Host.Call (script, methodName, value);
			}
		}

		// Like Unity's, these skip inactive objects.
		public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag no object carries gives null here, even one never defined, where Unity throws for
		/// an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Dead => destroyed || gameObject.Dead;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		// Runs to the first yield at once; Host.Frame resumes it.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, body = routine };
			coroutine.Step ();
			if (!coroutine.done) {
				Host.routines.Add (coroutine);
			}
			return coroutine;
		}

		public void StopAllCoroutines () {
			foreach (Coroutine coroutine in Host.routines.Where (c => ReferenceEquals (c.owner, this))) {
				coroutine.done = true;
			}
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal bool done;
		float resumeAt;
		int resumeFrame;

		// Any yield waits at least a frame; WaitForSeconds waits scaled game time.
		internal bool Ready => Host.frame >= resumeFrame && Time.time >= resumeAt;

		internal void Step () {
			done = !body.MoveNext ();
			resumeFrame = Host.frame + 1;
			// Yielding a Coroutine waits only one frame here, where Unity waits for that coroutine
			// to finish.
			resumeAt = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}
	}

	public class Transform : Component, IEnumerable {
		// The offset from the parent; at the root, the world position. Children follow their
		// parent's position only.
		Vector3 local;
		internal Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get => _parent is null ? local : _parent.position + local;
			set => local = _parent is null ? value : value - _parent.position;
		}

		public Vector3 localPosition { get => local; set => local = value; }

		public Transform parent {
			get => _parent;
			set {
				Vector3 world = position;
				_parent?.children.Remove (this);
				_parent = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public void Translate (float x, float y, float z) => position += rotation * new Vector3 (x, y, z);

		public void Rotate (Vector3 eulers) => rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);

		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
