// Stand-in for Unity's physics: a plain replacement with bodies that move by their velocity and slow
// by their drag, no gravity and no solid collisions, and sphere trigger colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration
	}


	public class Rigidbody : Component
	{
		// Below this speed a body comes to rest, as a sleeping body does.
		const float SleepSpeed = 0.1f;
		bool kinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;

		// A body made kinematic stops.
		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				kinematic = value;
				if (value)
				{
					velocity = Vector3.zero;
				}
			}
		}

		// Acceleration mode ignores mass: the velocity grows by force x step time.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic)
			{
				velocity += force * Time.deltaTime;
			}
		}

		internal void Move()
		{
			Vector3 start = transform.position;
			if (!isKinematic)
			{
				transform.position = start + velocity * Time.deltaTime;
				velocity = velocity * Math.Max(0, 1 - drag * Time.deltaTime);
				if (velocity.magnitude < SleepSpeed)
				{
					velocity = Vector3.zero;
				}
			}
			GetComponent<Collider>()?.Sweep(start, transform.position);
		}
	}


	/// <summary>
	/// A sphere of radius × the object's scale. A body's collider is tested each step along its whole
	/// path against the active triggers, and OnTriggerEnter goes to a trigger's scripts when it is newly met.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		HashSet<Collider> touching = new HashSet<Collider>();

		float size
		{
			get { return radius * Math.Abs(transform.localScale.x); }
		}

		internal void Sweep(Vector3 from, Vector3 to)
		{
			HashSet<Collider> met = new HashSet<Collider>();
			Vector3 path = to - from;
			foreach (GameObject item in Engine.objects.Where(item => item.activeInHierarchy))
			{
				Collider trigger = item.GetComponent<Collider>();
				if (trigger == null || !trigger.isTrigger || trigger == this)
				{
					continue;
				}
				Vector3 centre = trigger.transform.position;
				float along = path.magnitude == 0 ? 0 : Mathf.Clamp(System.Numerics.Vector3.Dot(centre - from, path) / (path.magnitude * path.magnitude), 0, 1);
				if ((centre - (from + path * along)).magnitude <= size + trigger.size)
				{
					met.Add(trigger);
				}
			}
			foreach (Collider trigger in met.Where(trigger => !touching.Contains(trigger)))
			{
				foreach (MonoBehaviour behaviour in Engine.Behaviours(new[] { trigger.gameObject }))
				{
					behaviour.Send("OnTriggerEnter", this);
				}
			}
			touching = met;
		}
	}
}
