// Stand-in for the Unity engine's physics: colliders are boxes along the axes, centred on their
// transform; contacts are found after each frame. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Contains(Vector3 point)
		{
			Vector3 d = point - transform.position;
			return Math.Abs(d.x) < size.x / 2 && Math.Abs(d.y) < size.y / 2 && Math.Abs(d.z) < size.z / 2;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = other.transform.position - transform.position;
			return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2 && Math.Abs(d.z) < (size.z + other.size.z) / 2;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			return Engine.objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		/// <summary>
		/// The nearest box the ray meets within maxDistance; a box the ray starts inside is passed
		/// over.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { direction.x, direction.y, direction.z };
			foreach (Collider collider in Colliders())
			{
				if (collider.Contains(origin))
					continue;
				Vector3 centre = collider.transform.position;
				float[] c = { centre.x, centre.y, centre.z };
				float[] half = { collider.size.x / 2, collider.size.y / 2, collider.size.z / 2 };
				float near = 0;
				float far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (Math.Abs(o[i] - c[i]) > half[i])
							far = -1;
						continue;
					}
					float t1 = (c[i] - half[i] - o[i]) / d[i];
					float t2 = (c[i] + half[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
				{
					hitInfo.collider = collider;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// OnTriggerEnter where either box of a new pair is a trigger, else OnCollisionEnter, then
		/// OnCollisionStay each frame they overlap, and OnCollisionExit when they part.
		/// </summary>
		internal static void Step()
		{
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
						now.Add((colliders[i], colliders[j]));
				}
			}
			HashSet<(Collider, Collider)> before = contacts;
			contacts = now;
			foreach ((Collider a, Collider b) in now)
			{
				// Unity needs a Rigidbody on one side before it sends any of these messages, and
				// it also sends OnTriggerStay and OnTriggerExit. Here, any overlapping pair from
				// different objects is reported, and a trigger pair gets only OnTriggerEnter.
				bool trigger = a.isTrigger || b.isTrigger;
				if (!before.Contains((a, b)))
					Touch(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (!trigger)
					Touch(a, b, "OnCollisionStay");
			}
			foreach ((Collider a, Collider b) in before)
			{
				if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger)
					Touch(a, b, "OnCollisionExit");
			}
		}

		static void Touch(Collider a, Collider b, string message)
		{
			bool trigger = message == "OnTriggerEnter";
			a.gameObject.SendMessage(message, trigger ? (object)b : new Collision { gameObject = b.gameObject, collider = b });
			b.gameObject.SendMessage(message, trigger ? (object)a : new Collision { gameObject = a.gameObject, collider = a });
		}
	}
}
