// Stand-in for the Unity engine (UnityEngine): scene objects, components, coroutines and the frame
// that the game's scripts rely on, kept plain. Not Unity: no renderer, no real physics (bodies move
// by their velocity, round colliders report first contact), no editor. Host is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool bDestroyed;
		public string name { get; set; }

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool bANull = a is null || a.bDestroyed, bBNull = b is null || b.bDestroyed;
			return bANull || bBNull ? bANull == bBNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Clones a GameObject with its children and components; references into the original's tree point into the clone's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var dMap = new Dictionary<Object, Object>();
			GameObject goClone = ((GameObject)original).mClone(null, dMap);
			goClone.name = original.name + "(Clone)";
			goClone.SetActive(false);
			foreach (Component c in dMap.Values.OfType<Component>())
			{
				c.mRemap(dMap);
			}
			goClone.transform.position = position;
			goClone.transform.rotation = rotation;
			// The clone is always made active, even from an inactive original such as every prefab
			// in this scene; in Unity a clone of an inactive object stays inactive.
			goClone.SetActive(true);
			return goClone;
		}

		/// <summary>Acts at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!(obj is null))
			{
				Host.lDestroy.Add(obj);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> lAll = new List<GameObject>();
		internal List<Component> lComponents = new List<Component>();
		public Transform transform { get; private set; }
		string sTag = "Untagged";
		/// <summary>Like Unity's, refuses a null tag.</summary>
		public string tag { get => sTag; set => sTag = value ?? throw new ArgumentNullException(nameof(tag)); }
		internal bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public GameObject(string name)
		{
			this.name = name;
			lAll.Add(this);
			AddComponent<Transform>();
		}

		/// <summary>A Transform kind (RectTransform) takes the place of the object's transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			// The new transform starts at the origin with no parent or children, and the old one
			// is dropped; Unity keeps the object's place in the hierarchy when a RectTransform
			// replaces its Transform.
			if (c is Transform t)
			{
				lComponents.Remove(transform);
				transform = t;
			}
			lComponents.Add(c);
			mWake();
			return c;
		}

		/// <summary>Awake and OnEnable for components not yet woken, once the object is active.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			mWake();
		}

		public static GameObject Find(string name) => lAll.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		/// <summary>
		/// Any tag string is accepted, and an unknown one gives an empty array; Unity throws for a
		/// tag not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => lAll.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		public T GetComponent<T>() => lComponents.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => lComponents.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => mTree().Where(go => go.activeInHierarchy).SelectMany(go => go.lComponents.OfType<T>()).ToArray();
		public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren<Component>().Where(type.IsInstanceOfType).ToArray();

		public Component[] GetComponentsInParent(Type type)
		{
			var lFound = new List<Component>();
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				lFound.AddRange(t.gameObject.lComponents.Where(type.IsInstanceOfType));
			}
			return lFound.ToArray();
		}

		/// <summary>Calls the named method, public or not, on every behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour has is silently skipped here, while Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				b.mSend(methodName, value);
			}
		}

		internal IEnumerable<GameObject> mTree() => new[] { this }.Concat(transform.lChildren.ToArray().SelectMany(t => t.gameObject.mTree()));

		internal void mWake()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in lComponents.ToArray().Where(c => !c.bAwake))
			{
				c.bAwake = true;
				c.mAwake();
			}
			foreach (Transform t in transform.lChildren.ToArray())
			{
				t.gameObject.mWake();
			}
		}

		internal GameObject mClone(Transform tParent, Dictionary<Object, Object> dMap)
		{
			var goClone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			dMap[this] = goClone;
			dMap[transform] = goClone.transform;
			goClone.transform.position = transform.position;
			goClone.transform.rotation = transform.rotation;
			goClone.transform.parent = tParent;
			foreach (Component c in lComponents.Where(c => !(c is Transform)))
			{
				Component cClone = c.mCopy();
				cClone.gameObject = goClone;
				goClone.lComponents.Add(cClone);
				dMap[c] = cClone;
			}
			foreach (Transform t in transform.lChildren)
			{
				t.gameObject.mClone(goClone.transform, dMap);
			}
			return goClone;
		}

		internal void mDestroy()
		{
			foreach (GameObject go in mTree())
			{
				foreach (Component c in go.lComponents.ToArray())
				{
					c.mRemove();
				}
				go.bDestroyed = true;
				lAll.Remove(go);
			}
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		internal bool bAwake;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Collider2D collider2D => gameObject.collider2D;
		public ParticleSystem particleSystem => gameObject.GetComponent<ParticleSystem>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

		internal virtual void mAwake() { }

		internal virtual Component mCopy()
		{
			var c = (Component)MemberwiseClone();
			c.bAwake = false;
			return c;
		}

		/// <summary>Points the copy's fields that held a part of the original's tree at the clone's part.</summary>
		internal void mRemap(Dictionary<Object, Object> dMap)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(this) is Object o && dMap.TryGetValue(o, out Object oClone))
					{
						f.SetValue(this, oClone);
					}
				}
			}
		}

		internal virtual void mRemove()
		{
			gameObject.lComponents.Remove(this);
			bDestroyed = true;
		}
	}

	public class Transform : Component
	{
		Vector3 v3Position;
		Transform tParent;
		internal List<Transform> lChildren = new List<Transform>();
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 right
		{
			get
			{
				System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitX, rotation.numerics);
				return new Vector3(v.X, v.Y, v.Z);
			}
		}

		/// <summary>World space; the children keep their offset.</summary>
		public Vector3 position
		{
			get => v3Position;
			set
			{
				// Only the shift passes to children: rotating a parent neither moves nor turns any
				// child here, unlike Unity.
				Vector3 v3Delta = value - v3Position;
				v3Position = value;
				foreach (Transform t in lChildren)
				{
					t.position += v3Delta;
				}
			}
		}

		public Transform parent
		{
			get => tParent;
			set
			{
				tParent?.lChildren.Remove(this);
				tParent = value;
				tParent?.lChildren.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<(Type, string), MethodInfo> dMethods = new Dictionary<(Type, string), MethodInfo>();
		internal bool bStarted;
		List<Coroutine> lCoroutines = new List<Coroutine>();

		/// <summary>Runs the coroutine to its first yield at once.</summary>
		public void StartCoroutine(string methodName) => mStart(methodName, (IEnumerator)mSend(methodName));
		public void StartCoroutine(IEnumerator routine) => mStart(null, routine);

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in lCoroutines.Where(c => c.sName == methodName).ToArray())
			{
				c.bDone = true;
				lCoroutines.Remove(c);
			}
		}

		internal object mSend(string sMethod, object oArgument = null)
		{
			if (!dMethods.TryGetValue((GetType(), sMethod), out MethodInfo m))
			{
				dMethods[(GetType(), sMethod)] = m = GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			object[] lArguments = m == null || m.GetParameters().Length == 0 ? null : new[] { oArgument };
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, lArguments, null);
		}

		internal override void mAwake()
		{
			mSend("Awake");
			mSend("OnEnable");
		}

		internal override Component mCopy()
		{
			var b = (MonoBehaviour)base.mCopy();
			b.bStarted = false;
			b.lCoroutines = new List<Coroutine>();
			return b;
		}

		internal override void mRemove()
		{
			if (bAwake && enabled)
			{
				mSend("OnDisable");
			}
			base.mRemove();
		}

		void mStart(string sName, IEnumerator routine)
		{
			var c = new Coroutine { sName = sName, routine = routine };
			lCoroutines.Add(c);
			mStep(c);
		}

		void mStep(Coroutine c)
		{
			c.iFrame = Host.iFrame;
			if (!c.routine.MoveNext())
			{
				c.bDone = true;
				lCoroutines.Remove(c);
				return;
			}
			c.dResumeAt = c.routine.Current is WaitForSeconds w ? Time.dTime + w.fSeconds : 0;
		}

		/// <summary>Resumes those that did not run this frame and whose wait is over.</summary>
		internal void mRunCoroutines()
		{
			foreach (Coroutine c in lCoroutines.ToArray().Where(c => c.iFrame != Host.iFrame))
			{
				if (!c.bDone && Time.dTime >= c.dResumeAt - 1e-6)
				{
					mStep(c);
				}
			}
		}

		class Coroutine
		{
			internal string sName;
			internal IEnumerator routine;
			internal int iFrame;
			internal double dResumeAt;
			internal bool bDone;
		}
	}

	public class WaitForSeconds
	{
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	/// <summary>Orthographic: the screen's height spans 2 × orthographicSize around the camera.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Fixed at 5 and not settable from scripts, whereas Unity's orthographicSize is public.
		/// </summary>
		internal float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float fUnit = 2 * orthographicSize / Screen.height;
			Vector3 v3Camera = transform.position;
			return new Vector3(v3Camera.x + (position.x - Screen.width / 2f) * fUnit, v3Camera.y + (position.y - Screen.height / 2f) * fUnit, v3Camera.z + position.z);
		}
	}

	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Only Host moves a body, by its velocity, with no gravity or mass; a Unity Rigidbody2D
		/// falls under gravity by default.
		/// </summary>
		public Vector2 velocity { get; set; }
		public Vector2 position => transform.position;
	}

	/// <summary>Round: the host gives each a radius.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public int sortingLayerID { get; set; }
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer { }

	public class Canvas : Behaviour
	{
		public int sortingLayerID { get; set; }
	}

	/// <summary>Animations are not rebuilt: the bools are kept for the host to read, the floats dropped.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> dBools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => dBools[name] = value;
		public bool GetBool(string name) => dBools.TryGetValue(name, out bool b) && b;
		public void SetFloat(string name, float value) { }

		internal override Component mCopy()
		{
			var animator = (Animator)base.mCopy();
			animator.dBools = new Dictionary<string, bool>();
			return animator;
		}
	}

	/// <summary>Plays from its object's start for duration seconds (set by the host), then stops.</summary>
	public class AudioSource : Behaviour
	{
		public float duration = 1;
		double dEnd;
		public bool isPlaying => Time.dTime < dEnd;
		public void Play() => dEnd = Time.dTime + duration;
		public void Stop() => dEnd = 0;
		internal override void mAwake() => Play();
	}

	/// <summary>Plays from its object's start for duration seconds (set by the host), then stops.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		double dEnd;
		public bool isPlaying => Time.dTime < dEnd;
		internal override void mAwake() => dEnd = Time.dTime + duration;
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
