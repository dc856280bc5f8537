/*
 * Four-float value type with component-wise operators, exact equality and a "(x,y,z,w)" text form
 * that Parse reads back. xyz reads or replaces the first three components while leaving w alone.
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// xyzw vector: the fields and the component arithmetic its callers use; the vector functions
	/// stay engine calls in via.vector.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct vec4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly vec4 Zero = new vec4(0, 0, 0, 0);
		public static readonly vec4 One = new vec4(1, 1, 1, 1);

		public vec4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Extends a vec3 with the given w.
		/// </summary>
		public vec4(vec3 v, float w) : this(v.x, v.y, v.z, w) { }

		/// <summary>
		/// The getter returns a new vec3 value, so changing it does not touch this vector; the
		/// setter overwrites x, y and z and keeps w.
		/// </summary>
		public vec3 xyz
		{
			get { return new vec3(x, y, z); }
			set { x = value.x; y = value.y; z = value.z; }
		}

		/// <summary>
		/// Index 0 to 3 map to x, y, z and w; any other index throws IndexOutOfRangeException.
		/// </summary>
		public float this[int i]
		{
			get
			{
				if (i == 0) return x;
				else if (i == 1) return y;
				else if (i == 2) return z;
				else if (i == 3) return w;
				else throw new IndexOutOfRangeException();
			}
			set
			{
				if (i == 0) x = value;
				else if (i == 1) y = value;
				else if (i == 2) z = value;
				else if (i == 3) w = value;
				else throw new IndexOutOfRangeException();
			}
		}

		public static vec4 operator +(vec4 a, vec4 b) { return new vec4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
		public static vec4 operator -(vec4 a, vec4 b) { return new vec4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w); }
		public static vec4 operator -(vec4 a) { return new vec4(-a.x, -a.y, -a.z, -a.w); }
		/// <summary>
		/// Component-wise product of all four components.
		/// </summary>
		public static vec4 operator *(vec4 a, vec4 b) { return new vec4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w); }
		public static vec4 operator *(vec4 a, float s) { return new vec4(a.x * s, a.y * s, a.z * s, a.w * s); }
		/// <summary>
		/// Delegates to vec4 * float, so both operand orders give the same result.
		/// </summary>
		public static vec4 operator *(float s, vec4 a) { return a * s; }
		/// <summary>
		/// Divides all four components by s; a zero s gives infinities or NaN.
		/// </summary>
		public static vec4 operator /(vec4 a, float s) { return new vec4(a.x / s, a.y / s, a.z / s, a.w / s); }

		/// <summary>
		/// Exact float comparison on all four components.
		/// </summary>
		public static bool operator ==(vec4 a, vec4 b) { return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w; }
		public static bool operator !=(vec4 a, vec4 b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is vec4 && this == (vec4)obj; }

		/// <summary>
		/// XOR of the four component hashes; permutations of the same values collide.
		/// </summary>
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }

		public override string ToString() { return "(" + x + "," + y + "," + z + "," + w + ")"; }

		/// <summary>
		/// Reads "(x,y,z,w)" as ToString writes it.
		/// </summary>
		public static vec4 Parse(string valueStr)
		{
			// Example: "(1,2,3,4)" trims to "1,2,3,4" and splits into four parts.
			var values = valueStr.Trim(new char[] { '(', ')', ' ' }).Split(',');
			// Fewer than four parts throws IndexOutOfRangeException, and extra parts are ignored.
			return new vec4(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]), float.Parse(values[3]));
		}
	}
}
