// Stand-in for Unity's physics: bodies move with their velocity and fall with gravity, there are no solid
// collisions; trigger boxes report OnTriggerEnter/OnTriggerExit; wheels find the ground plane y = 0.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		/// <summary>
		/// Kept but not applied: Physics.Step moves a body whatever its constraints, whereas Unity
		/// freezes the chosen axes.
		/// </summary>
		public RigidbodyConstraints constraints;
		public Vector3 velocity;

		// mass 1; a kinematic body takes no force
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
				return;
			velocity = velocity + (mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * 0.02f : force);
		}

		/// <summary>
		/// The position is ignored and no torque is added, whereas Unity also turns the body when
		/// the point is off its centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		// a box around its transform
		public Vector3 size = Vector3.one;

		internal Rigidbody body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r)
						return r;
				}
				return null;
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision { }

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, steerAngle;
		public float radius = 0.5f, suspensionDistance = 0.3f;

		// the ground is the plane y = 0
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y >= 0 && p.y <= radius + suspensionDistance;
		}
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<int, int>> ignored = new HashSet<Tuple<int, int>>();
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>
		/// The pairs are only stored; Physics.Step never consults them, so trigger messages still
		/// pass between ignored layers.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			Tuple<int, int> pair = Tuple.Create(Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore)
				ignored.Add(pair);
			else
				ignored.Remove(pair);
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains(Tuple.Create(Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		internal static void Clear()
		{
			ignored.Clear();
			touching.Clear();
		}

		internal static void Step()
		{
			List<GameObject> live = Player.objects.Where(o => o.active).ToList();
			foreach (Rigidbody r in live.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
				if (!r.isKinematic)
				{
					if (r.useGravity)
						r.velocity = r.velocity + new Vector3(0, -9.81f, 0) * 0.02f;
					r.transform.position = r.transform.position + r.velocity * 0.02f;
				}

			List<Collider> colliders = live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			List<Tuple<Collider, Collider, string>> messages = new List<Tuple<Collider, Collider, string>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger)
						continue;
					Rigidbody ra = a.body, rb = b.body;
					if ((ra == null && rb == null) || ra == rb)
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					bool overlap = a.Overlaps(b);
					if (overlap && touching.Add(pair))
						messages.Add(Tuple.Create(a, b, "OnTriggerEnter"));
					else if (!overlap && touching.Remove(pair))
						messages.Add(Tuple.Create(a, b, "OnTriggerExit"));
				}
			foreach (Tuple<Collider, Collider, string> m in messages)
			{
				Tell(m.Item1, m.Item2, m.Item3);
				Tell(m.Item2, m.Item1, m.Item3);
			}
		}

		// each script on the collider's object hears of the other collider
		static void Tell(Collider self, Collider other, string message)
		{
			if (self.destroyed || other.destroyed)
				return;
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				Player.Send(b, message, other);
		}
	}
}
