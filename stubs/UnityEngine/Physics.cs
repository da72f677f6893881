// Stand-in for the Unity engine (not Unity itself): plain physics. A collider is an axis-aligned box
// of the object's scale times its size; bodies move by their velocity each step, overlaps that begin
// send OnTriggerEnter or OnCollisionEnter to both objects, then solid pairs are pushed apart.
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

		static readonly Dictionary<long, List<Box>> grid = new Dictionary<long, List<Box>>();

		sealed class Box
		{
			public Collider collider;
			public Rigidbody body;
			public readonly float[] lo = new float[3], hi = new float[3];
			public float Centre(int axis) => (lo[axis] + hi[axis]) / 2;
			public bool Large => hi[0] - lo[0] > 4 || hi[1] - lo[1] > 4 || hi[2] - lo[2] > 4;
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		static Vector3 Along(int axis, float d) => new Vector3(axis == 0 ? d : 0, axis == 1 ? d : 0, axis == 2 ? d : 0);

		internal static void Clear() => touching.Clear();

		internal static void Step(float dt)
		{
			List<GameObject> live = Engine.objects.Where(o => !o.destroyed).ToList();
			foreach (GameObject o in live)
			{
				Rigidbody body = o.body;
				if (body is null) continue;
				if (body.useGravity) body.velocity.y += Gravity * dt;
				o.transform.position += body.velocity * dt;
			}

			List<Box> boxes = new List<Box>();
			foreach (GameObject o in live)
				foreach (Collider c in o.colliders)
				{
					Vector3 s = Vector3.Scale(o.transform.lossyScale, c.size), p = o.transform.position;
					Box box = new Box { collider = c, body = o.body };
					for (int axis = 0; axis < 3; axis++)
					{
						box.lo[axis] = Get(p, axis) - Math.Abs(Get(s, axis)) / 2;
						box.hi[axis] = Get(p, axis) + Math.Abs(Get(s, axis)) / 2;
					}
					boxes.Add(box);
				}

			// Small boxes go into a grid of unit cells and a pair is tested in the one cell that holds
			// the low corner of both; the few large ones (the field, big blasts) meet every box.
			HashSet<long> now = new HashSet<long>();
			List<(Box, Box)> begun = new List<(Box, Box)>(), solid = new List<(Box, Box)>();
			void Test(Box a, Box b)
			{
				for (int axis = 0; axis < 3; axis++)
					if (Math.Min(a.hi[axis], b.hi[axis]) - Math.Max(a.lo[axis], b.lo[axis]) <= Epsilon) return;
				if (a.body is null && b.body is null || ReferenceEquals(a.collider.gameObject, b.collider.gameObject)) return;
				long key = ((long)Math.Min(a.collider.id, b.collider.id) << 32) | (uint)Math.Max(a.collider.id, b.collider.id);
				now.Add(key);
				// On an object's first step a trigger pair it already overlaps is only recorded; a solid
				// pair begins touching at once.
				bool isSolid = !a.collider.isTrigger && !b.collider.isTrigger;
				if (!touching.Contains(key) && (isSolid || a.collider.seen && b.collider.seen)) begun.Add((a, b));
				if (isSolid) solid.Add((a, b));
			}
			static int Cell(float f) => (int)Math.Floor(f);
			static long Key(int x, int y, int z) => ((long)(x & 0x1FFFFF) << 42) | ((long)(y & 0x1FFFFF) << 21) | (uint)(z & 0x1FFFFF);
			foreach (List<Box> list in grid.Values) list.Clear();
			List<Box> large = new List<Box>();
			foreach (Box b in boxes)
			{
				if (b.Large) { large.Add(b); continue; }
				for (int x = Cell(b.lo[0]); x <= Cell(b.hi[0]); x++)
					for (int y = Cell(b.lo[1]); y <= Cell(b.hi[1]); y++)
						for (int z = Cell(b.lo[2]); z <= Cell(b.hi[2]); z++)
						{
							long key = Key(x, y, z);
							if (!grid.TryGetValue(key, out List<Box> list)) grid[key] = list = new List<Box>();
							list.Add(b);
						}
			}
			foreach (var cell in grid)
				for (int i = 0; i < cell.Value.Count; i++)
					for (int j = i + 1; j < cell.Value.Count; j++)
					{
						Box a = cell.Value[i], b = cell.Value[j];
						if (cell.Key == Key(Cell(Math.Max(a.lo[0], b.lo[0])), Cell(Math.Max(a.lo[1], b.lo[1])), Cell(Math.Max(a.lo[2], b.lo[2])))) Test(a, b);
					}
			for (int i = 0; i < large.Count; i++)
				foreach (Box b in boxes)
					if (!b.Large || large.IndexOf(b) > i) Test(large[i], b);
			if (grid.Count > 100000) grid.Clear();
			foreach (Box box in boxes) box.collider.seen = true;
			touching = now;

			// Enter events go out before solid pairs are pushed apart, so a script sees the positions that met.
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
			// Pairs of bodies first, then bodies against what has none, so that fixed things hold.
			foreach ((Box a, Box b) in solid.OrderBy(p => p.Item1.body is null || p.Item2.body is null)) PushApart(a, b);
		}

		static void Send(GameObject target, string method, object argument)
		{
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Engine.Call(mb, method, argument);
		}

		// Along the axis of least overlap (up first on a tie); bodies move out, half each when both
		// have one, and lose their velocity along that axis.
		static void PushApart(Box a, Box b)
		{
			float[] overlap = new float[3];
			for (int i = 0; i < 3; i++)
				if ((overlap[i] = Math.Min(a.hi[i], b.hi[i]) - Math.Max(a.lo[i], b.lo[i])) <= Epsilon) return;
			int axis = overlap[1] <= overlap[0] && overlap[1] <= overlap[2] ? 1 : overlap[0] <= overlap[2] ? 0 : 2;
			float sign = a.Centre(axis) >= b.Centre(axis) ? 1 : -1;
			float share = !(a.body is null) && !(b.body is null) ? 0.5f : 1f;
			foreach ((Box box, float direction) in new[] { (a, sign), (b, -sign) })
			{
				if (box.body is null) continue;
				float d = direction * share * overlap[axis];
				box.collider.transform.position += Along(axis, d);
				box.lo[axis] += d;
				box.hi[axis] += d;
				if (axis == 0) box.body.velocity.x = 0; else if (axis == 1) box.body.velocity.y = 0; else box.body.velocity.z = 0;
			}
		}
	}
}
