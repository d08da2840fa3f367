// Stand-in for Unity's physics, plain: axis-aligned boxes, rays, contacts that send the trigger and
// collision messages, bodies moved by their velocity, and wheels that push their body. No gravity, no spin.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Axis-aligned around its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public Vector3 centerOfMass;
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip;
		public float asymptoteSlip;
		public float asymptoteValue;
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	/// <summary>On the ground while a ray down from its centre meets a box within radius + suspensionDistance.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float mass = 20f;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm { get; private set; }

		public bool GetGroundHit(out WheelHit hit)
		{
			bool grounded = Physics.Raycast(transform.position, -Vector3.up, out RaycastHit ground, radius + suspensionDistance);
			hit = new WheelHit { point = ground.point };
			return grounded;
		}

		/// <summary>On the ground it pushes its body along the body's forward, brakes it toward a stop and turns at its speed; in the air it spins from its torques alone.</summary>
		internal void Step(float dt)
		{
			Rigidbody body = GetComponentInParent<Rigidbody>();
			float perMeter = 60f / (2 * Mathf.PI * radius);//rpm of one unit a second
			if (body != null && GetGroundHit(out WheelHit hit)) {
				Vector3 forward = body.transform.forward;
				float along = Vector3.Dot(body.velocity, forward);
				float speed = Held(along + motorTorque / radius / body.mass * dt, brakeTorque / radius / body.mass * dt);
				body.velocity = body.velocity + forward * (speed - along);
				rpm = speed * perMeter;
			} else {
				float rpmPerTorque = dt / (mass * radius * radius) * 60f / (2 * Mathf.PI);//angular acceleration over one step, in rpm
				rpm = Held(rpm + motorTorque * rpmPerTorque, brakeTorque * rpmPerTorque);
			}
		}

		static float Held(float value, float by)
		{
			return value > 0 ? Mathf.Max(0f, value - by) : Mathf.Min(0f, value + by);
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>The nearest box of an active object along the ray; a ray does not hit the box it starts in.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
				float enter = Enter(box, origin, d);
				if (enter > 0 && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = enter, point = origin + d * enter };
			}
			return hitInfo.collider != null;
		}

		/// <summary>Where the ray enters the box; 0 or less where it misses or starts inside.</summary>
		static float Enter(BoxCollider box, Vector3 origin, Vector3 d)
		{
			Vector3 min = box.min, max = box.max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (dir[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		/// <summary>Moves the bodies, then sends the contacts that began or ended.</summary>
		internal static void Step(float dt)
		{
			foreach (WheelCollider wheel in Object.FindObjectsOfType<WheelCollider>())
				wheel.Step(dt);
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * dt;
			BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>().OrderBy(b => b.id).ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !contacts.Contains(p)).ToArray())
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				} else {
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			foreach ((BoxCollider a, BoxCollider b) in contacts.Where(p => !now.Contains(p)).ToArray())
				if ((a.isTrigger || b.isTrigger) && a.gameObject.live && b.gameObject.live) {
					a.gameObject.SendMessage("OnTriggerExit", b);
					b.gameObject.SendMessage("OnTriggerExit", a);
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}
	}
}
