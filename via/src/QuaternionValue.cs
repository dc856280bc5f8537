using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// Rotation quaternion (x, y, z imaginary, w real). a * b applies b first, then a; q * v rotates
	/// v by q. The other quaternion functions stay engine calls in via.quaternion.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion Identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// The rotation as angles about the axes, read in the given order (engine call quaternion.eulerAngle).
		/// </summary>
		public vec3 eulerAngle(math.RotationOrder order = math.RotationOrder.XYZ)
		{
			return quaternion.eulerAngle(this, order);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static vec3 operator *(Quaternion q, vec3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), u the vector part of q
			float tx = 2 * (q.y * v.z - q.z * v.y);
			float ty = 2 * (q.z * v.x - q.x * v.z);
			float tz = 2 * (q.x * v.y - q.y * v.x);
			return new vec3(
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is Quaternion && this == (Quaternion)obj; }

		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }

		public override string ToString() { return "(" + x + "," + y + "," + z + "," + w + ")"; }
	}
}
