// Stand-in for Unity's Transform (part of the UnityEngine stand-in, see Object.cs): a position and
// Euler angles in degrees.
using System;
using System.Numerics;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>
		/// Turns to face the target: yaw about y, then pitch about x.
		/// </summary>
		public void LookAt(Transform target)
		{
			double dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			eulerAngles = Wrap(new Vector3(Degrees(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz))), Degrees(Math.Atan2(dx, dz)), 0));
		}

		public void Rotate(Vector3 axis, float angle)
		{
			eulerAngles = Wrap(eulerAngles + axis * angle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.CreateFromAxisAngle(new System.Numerics.Vector3(axis.x, axis.y, axis.z), angle * MathF.PI / 180);
			System.Numerics.Vector3 offset = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(position.x - point.x, position.y - point.y, position.z - point.z), turn);
			position = new Vector3(point.x + offset.X, point.y + offset.Y, point.z + offset.Z);
			Rotate(axis, angle);
		}

		private static float Degrees(double radians) => (float)(radians * 180 / Math.PI);

		private static Vector3 Wrap(Vector3 angles) => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));

		private static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}
}
