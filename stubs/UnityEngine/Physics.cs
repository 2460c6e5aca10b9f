// Stand-in for the Unity engine, not Unity itself: box colliders scaled by the transform (rotation
// ignored), raycasts, and a step that moves bodies by their velocity, stops them at solids and
// reports collisions and trigger entries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 Size { get { return Vector3.zero; } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }

		internal void Bounds(Vector3 at, out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.localScale;
			Vector3 center = at + Vector3.Scale(Center, scale);
			Vector3 half = Vector3.Scale(Size, scale) * 0.5f;
			min = center - new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			max = center + new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
		}

		internal bool Overlaps(Vector3 at, Collider other)
		{
			Vector3 min, max, otherMin, otherMax;
			Bounds(at, out min, out max);
			other.Bounds(other.transform.position, out otherMin, out otherMax);
			for (int i = 0; i < 3; i++)
				if (max[i] <= otherMin[i] || min[i] >= otherMax[i])
					return false;
			return true;
		}

		/// <summary>Distance along the ray to the box, for a ray that starts outside it.</summary>
		internal bool Hit(Ray ray, out float distance)
		{
			Vector3 min, max;
			Bounds(transform.position, out min, out max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-6f)
				{
					if (o < min[i] || o > max[i])
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 Size { get { return size; } }
		internal override Vector3 Center { get { return center; } }
	}

	/// <summary>Upright along y; treated as its bounding box.</summary>
	public class CapsuleCollider : Collider
	{
		public float height = 2;
		public float radius = 0.5f;
		public Vector3 center;
		internal override Vector3 Size { get { return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); } }
		internal override Vector3 Center { get { return center; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		internal List<Collider> touching = new List<Collider>(), inside = new List<Collider>();
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>The nearest collider, triggers included, on a layer of the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders())
			{
				float t;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Hit(ray, out t) && t <= distance)
				{
					distance = t;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(t) };
					found = true;
				}
			}
			return found;
		}

		/// <summary>Colliders of active objects that are not being destroyed.</summary>
		internal static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in Host.objects)
				if (g.active && g && !Host.destroyQueue.Contains(g))
					foreach (Component c in g.components)
						if (c is Collider)
							colliders.Add((Collider)c);
			return colliders;
		}

		internal static void Step(float deltaTime)
		{
			List<Collider> colliders = Colliders();
			foreach (Collider own in colliders.ToArray())
			{
				Rigidbody body = own.rigidbody;
				if (body == null || own != own.collider || !colliders.Contains(own))
					continue;
				if (body.useGravity)
					body.velocity = body.velocity + gravity * deltaTime;
				Vector3 from = body.transform.position, to = from + body.velocity * deltaTime;
				List<Collider> blockers = colliders.FindAll(c => c.gameObject != own.gameObject && !c.isTrigger
					&& own.Overlaps(to, c) && !own.Overlaps(from, c));
				if (blockers.Count > 0)
				{
					// A blocked body loses its whole velocity and stays where it was, unlike
					// Unity, which resolves the contact so a body can still slide along or bounce
					// off a solid.
					body.velocity = Vector3.zero;
					to = from;
				}
				body.transform.position = to;
				foreach (Collider c in blockers)
					if (!body.touching.Contains(c))
					{
						own.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = c.gameObject }, SendMessageOptions.DontRequireReceiver);
						c.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = own.gameObject }, SendMessageOptions.DontRequireReceiver);
					}
				// Only entries are reported: a body that stops touching a solid or leaves a
				// trigger gets no OnCollisionExit or OnTriggerExit in this stub, while Unity sends
				// both.
				body.touching = blockers;
				List<Collider> inside = colliders.FindAll(c => c.gameObject != own.gameObject && c.isTrigger && own.Overlaps(to, c));
				foreach (Collider c in inside)
					if (!body.inside.Contains(c))
					{
						own.gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
						c.gameObject.SendMessage("OnTriggerEnter", own, SendMessageOptions.DontRequireReceiver);
					}
				body.inside = inside;
				colliders = Colliders();
			}
		}
	}
}
