// Stand-in for Unity's Transform, vectors, quaternions, Mathf and Time: a plain replacement that
// hands the maths on to System.Numerics. Rotations follow Unity's order: roll, then pitch, then yaw.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public float magnitude
		{
			get { return ((N.Vector3)this).Length(); }
		}

		public Vector3 normalized
		{
			// Only a length of exactly zero gives zero here; Unity also returns zero for lengths
			// below 1e-5.
			get { return magnitude == 0 ? zero : this * (1 / magnitude); }
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return N.Vector3.Lerp(a, b, Mathf.Clamp(t, 0, 1));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return (N.Vector3)a + (N.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (N.Vector3)a - (N.Vector3)b; }
		public static Vector3 operator *(Vector3 a, float d) { return (N.Vector3)a * d; }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public override string ToString()
		{
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}


	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}


	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return N.Quaternion.Lerp(a, b, Mathf.Clamp(t, 0, 1));
		}

		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}


	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		/// <summary>
		/// The shortest turn from current to target, in -180..180 degrees.
		/// </summary>
		public static float DeltaAngle(float current, float target)
		{
			// An exact half turn gives -180 here, where Unity's DeltaAngle gives 180.
			return ((target - current) % 360 + 540) % 360 - 180;
		}
	}


	/// <summary>
	/// deltaTime is a constant field here, unlike Unity, where it is a property that changes with
	/// the frame rate outside FixedUpdate.
	/// </summary>
	public static class Time
	{
		/// <summary>
		/// One engine step.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
	}


	/// <summary>
	/// A child keeps its place and turn relative to its parent, so it follows the parent.
	/// </summary>
	public class Transform : Component
	{
		const float Degrees = (float)(180 / Math.PI);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		N.Vector3 localPosition;
		N.Quaternion localRotation = N.Quaternion.Identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// A parent's scale plays no part here, unlike Unity, where a scaled parent also scales
			// its children's offsets.
			get { return parentTransform == null ? localPosition : parentTransform.position + (Vector3)N.Vector3.Transform(localPosition, parentTransform.rotation); }
			set { localPosition = parentTransform == null ? value : N.Vector3.Transform(value - parentTransform.position, N.Quaternion.Inverse(parentTransform.rotation)); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : (N.Quaternion)parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : N.Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Pitch x, yaw y and roll z in degrees, read back from the rotation as 0 to 360, as Unity does.
		public Vector3 eulerAngles
		{
			get
			{
				N.Quaternion turn = rotation;
				N.Vector3 forward = N.Vector3.Transform(N.Vector3.UnitZ, turn);
				float roll = (float)Math.Atan2(N.Vector3.Transform(N.Vector3.UnitX, turn).Y, N.Vector3.Transform(N.Vector3.UnitY, turn).Y);
				Vector3 angles = new Vector3((float)Math.Asin(Mathf.Clamp(-forward.Y, -1, 1)), (float)Math.Atan2(forward.X, forward.Z), roll) * Degrees;
				return new Vector3((angles.x + 360) % 360, (angles.y + 360) % 360, (angles.z + 360) % 360);
			}
			set { rotation = Euler(value); }
		}

		// Setting the parent keeps the world place and turn.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.parent = null;
			}
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation *= Euler(eulers);
		}

		static N.Quaternion Euler(Vector3 angles)
		{
			return N.Quaternion.CreateFromYawPitchRoll(angles.y / Degrees, angles.x / Degrees, angles.z / Degrees);
		}
	}
}
