// Stand-in for the Unity engine (not Unity itself): plain physics. A collider is an axis-aligned box
// of the object's scale times its size; bodies move by their velocity each step, overlaps that begin
// send OnTriggerEnter or OnCollisionEnter to both objects, and solid pairs are pushed apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.deltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
	}

	public class Collider : Component
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool seen;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal override Component CloneFor(GameObject owner)
		{
			Collider copy = (Collider)MemberwiseClone();
			copy.id = ++nextId;
			copy.seen = false;
			return copy;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform => gameObject.transform;
	}

	internal static class PhysicsWorld
	{
		const float Gravity = -9.81f, Epsilon = 1e-5f;
		static HashSet<long> touching = new HashSet<long>();

		sealed class Box
		{
			public Collider collider;
			public Rigidbody body;
			public Vector3 centre, half;
			public float Min(int axis) => Get(centre, axis) - Get(half, axis);
			public float Max(int axis) => Get(centre, axis) + Get(half, axis);
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		static Vector3 Along(int axis, float d) => new Vector3(axis == 0 ? d : 0, axis == 1 ? d : 0, axis == 2 ? d : 0);

		internal static void Clear() => touching.Clear();

		internal static void Step(float dt)
		{
			List<GameObject> live = Engine.objects.Where(o => !o.destroyed).ToList();
			foreach (GameObject o in live)
			{
				Rigidbody body = o.rigidbody;
				if (body == null) continue;
				if (body.useGravity) body.velocity.y += Gravity * dt;
				o.transform.position += body.velocity * dt;
			}

			List<Box> boxes = new List<Box>();
			foreach (GameObject o in live)
				foreach (Collider c in o.GetComponents<Collider>())
				{
					Vector3 s = Vector3.Scale(o.transform.lossyScale, c.size);
					boxes.Add(new Box { collider = c, body = o.rigidbody, centre = o.transform.position, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2 });
				}
			boxes.Sort((a, b) => a.Min(0).CompareTo(b.Min(0)));

			HashSet<long> now = new HashSet<long>();
			List<(Box, Box)> begun = new List<(Box, Box)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].Min(0) < boxes[i].Max(0); j++)
				{
					Box a = boxes[i], b = boxes[j];
					if (a.body == null && b.body == null || a.collider.gameObject == b.collider.gameObject) continue;
					float[] overlap = new float[3];
					bool overlapping = true;
					for (int axis = 0; axis < 3 && overlapping; axis++)
					{
						overlap[axis] = Math.Min(a.Max(axis), b.Max(axis)) - Math.Max(a.Min(axis), b.Min(axis));
						overlapping = overlap[axis] > Epsilon;
					}
					if (!overlapping) continue;
					long key = ((long)Math.Min(a.collider.id, b.collider.id) << 32) | (uint)Math.Max(a.collider.id, b.collider.id);
					now.Add(key);
					// An object's first step only records what it already overlaps.
					if (!touching.Contains(key) && a.collider.seen && b.collider.seen) begun.Add((a, b));
					if (!a.collider.isTrigger && !b.collider.isTrigger) PushApart(a, b, overlap);
				}
			foreach (Box box in boxes) box.collider.seen = true;
			touching = now;

			foreach ((Box a, Box b) in begun)
			{
				if (a.collider.isTrigger || b.collider.isTrigger)
				{
					Send(a.collider.gameObject, "OnTriggerEnter", b.collider);
					Send(b.collider.gameObject, "OnTriggerEnter", a.collider);
				}
				else
				{
					Send(a.collider.gameObject, "OnCollisionEnter", new Collision { gameObject = b.collider.gameObject, collider = b.collider });
					Send(b.collider.gameObject, "OnCollisionEnter", new Collision { gameObject = a.collider.gameObject, collider = a.collider });
				}
			}
		}

		static void Send(GameObject target, string method, object argument)
		{
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Engine.Call(mb, method, argument);
		}

		// Along the axis of least overlap (up first on a tie); bodies move out, half each when both
		// have one, and lose their velocity along that axis.
		static void PushApart(Box a, Box b, float[] overlap)
		{
			int axis = overlap[1] <= overlap[0] && overlap[1] <= overlap[2] ? 1 : overlap[0] <= overlap[2] ? 0 : 2;
			float sign = Get(a.centre, axis) >= Get(b.centre, axis) ? 1 : -1;
			float share = a.body != null && b.body != null ? 0.5f : 1f;
			foreach ((Box box, float direction) in new[] { (a, sign), (b, -sign) })
			{
				if (box.body == null) continue;
				box.collider.transform.position += Along(axis, direction * share * overlap[axis]);
				box.centre += Along(axis, direction * share * overlap[axis]);
				if (axis == 0) box.body.velocity.x = 0; else if (axis == 1) box.body.velocity.y = 0; else box.body.velocity.z = 0;
			}
		}
	}
}
