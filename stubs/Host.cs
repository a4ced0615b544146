// The host's part of the Unity stand-in (not Unity API): runs a frame as the engine would, hands in
// a finger and the tilt, and clears the scene. Used by example/ and tests/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<Object> lDestroy = new List<Object>();
		internal static int iFrame;
		static HashSet<(Collider2D, Collider2D)> hsOverlaps = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>One frame: Start, FixedUpdate, bodies and triggers, OnMouseDown, Update, coroutines, LateUpdate, OnGUI, then the destroys.</summary>
		public static void Frame(float fDelta)
		{
			iFrame++;
			Time.deltaTime = fDelta;
			Time.dTime += fDelta;
			GameObject[] lActive = GameObject.lAll.Where(go => go.activeInHierarchy).ToArray();
			MonoBehaviour[] lBehaviours = lActive.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in lBehaviours.Where(b => !b.bStarted))
			{
				b.bStarted = true;
				b.mSend("Start");
			}
			mSendAll(lBehaviours, "FixedUpdate");
			foreach (Rigidbody2D rb in lActive.Select(go => go.rigidbody2D).Where(rb => rb != null))
			{
				rb.transform.position += new Vector3(rb.velocity.x * fDelta, rb.velocity.y * fDelta);
			}
			mTriggers(lActive.SelectMany(go => go.GetComponents<Collider2D>()).ToArray());
			if (Input.bDown)
			{
				Vector2 v2Finger = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				foreach (Collider2D c in lActive.SelectMany(go => go.GetComponents<Collider2D>()).Where(c => mDistance(c.transform.position, v2Finger) <= c.radius))
				{
					c.gameObject.SendMessage("OnMouseDown");
				}
			}
			mSendAll(lBehaviours, "Update");
			foreach (MonoBehaviour b in lBehaviours)
			{
				b.mRunCoroutines();
			}
			mSendAll(lBehaviours, "LateUpdate");
			mSendAll(lBehaviours, "OnGUI");
			while (lDestroy.Count > 0)
			{
				Object o = lDestroy[0];
				lDestroy.RemoveAt(0);
				if (o is GameObject go)
				{
					go.mDestroy();
				}
				else if (!o.bDestroyed)
				{
					((Component)o).mRemove();
				}
			}
			Input.bDown = false;
		}

		/// <summary>Frames of 1/60 s for that long.</summary>
		public static void Run(float fSeconds)
		{
			for (int i = 0; i < Math.Round(fSeconds * 60); i++)
			{
				Frame(1f / 60);
			}
		}

		/// <summary>A finger down at a screen point (pixels, 0,0 bottom left).</summary>
		public static void Press(float fX, float fY)
		{
			Input.mousePosition = new Vector3(fX, fY, 0);
			Input.bHeld = Input.bDown = true;
		}

		public static void Release() => Input.bHeld = false;

		public static void Tilt(float fX, float fY) => Input.acceleration = new Vector3(fX, fY, 0);

		/// <summary>Removes every object, and sets time, input and the random numbers back.</summary>
		public static void Clear()
		{
			foreach (GameObject go in GameObject.lAll.Where(go => go.transform.parent is null).ToArray())
			{
				go.mDestroy();
			}
			lDestroy.Clear();
			hsOverlaps.Clear();
			iFrame = 0;
			Time.dTime = 0;
			Input.bHeld = Input.bDown = false;
			Input.acceleration = Vector3.zero;
			Random.rng = new System.Random(1);
		}

		static void mSendAll(MonoBehaviour[] lBehaviours, string sMethod)
		{
			foreach (MonoBehaviour b in lBehaviours.Where(b => b.enabled && !b.bDestroyed && b.gameObject.activeInHierarchy))
			{
				b.mSend(sMethod);
			}
		}

		/// <summary>OnTriggerEnter2D to both, on the first frame that two colliders overlap and one of them has a body.</summary>
		static void mTriggers(Collider2D[] lColliders)
		{
			var hsNow = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < lColliders.Length; i++)
			{
				for (int j = i + 1; j < lColliders.Length; j++)
				{
					Collider2D a = lColliders[i], b = lColliders[j];
					if ((a.rigidbody2D == null && b.rigidbody2D == null) || mDistance(a.transform.position, b.transform.position) >= a.radius + b.radius)
					{
						continue;
					}
					hsNow.Add((a, b));
					if (!hsOverlaps.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			}
			hsOverlaps = hsNow;
		}

		static float mDistance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}
}
