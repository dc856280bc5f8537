/*
 * Two-float value type with component-wise operators, exact equality and a "(x,y)" text form. It
 * converts from Float2 and from vec3, and back to Float2 by explicit cast.
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// xy vector: the fields and the component arithmetic its callers use; the vector functions
	/// stay engine calls in via.vector.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct vec2
	{
		public float x;
		public float y;

		public static readonly vec2 Zero = new vec2(0, 0);
		public static readonly vec2 One = new vec2(1, 1);

		public vec2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public vec2(Float2 v) : this(v.x, v.y) { }

		/// <summary>
		/// Keeps x and y and drops z.
		/// </summary>
		public vec2(vec3 v) : this(v.x, v.y) { }

		/// <summary>
		/// Index 0 is x and 1 is y; any other index throws IndexOutOfRangeException, in both the
		/// getter and the setter.
		/// </summary>
		public float this[int i]
		{
			get
			{
				if (i == 0) return x;
				else if (i == 1) return y;
				else throw new IndexOutOfRangeException();
			}
			set
			{
				if (i == 0) x = value;
				else if (i == 1) y = value;
				else throw new IndexOutOfRangeException();
			}
		}

		public static vec2 operator +(vec2 a, vec2 b) { return new vec2(a.x + b.x, a.y + b.y); }
		public static vec2 operator -(vec2 a, vec2 b) { return new vec2(a.x - b.x, a.y - b.y); }
		public static vec2 operator -(vec2 a) { return new vec2(-a.x, -a.y); }
		/// <summary>
		/// Component-wise, not a dot product: (1,2)*(3,4) is (3,8).
		/// </summary>
		public static vec2 operator *(vec2 a, vec2 b) { return new vec2(a.x * b.x, a.y * b.y); }
		public static vec2 operator *(vec2 a, float s) { return new vec2(a.x * s, a.y * s); }
		public static vec2 operator *(float s, vec2 a) { return new vec2(a.x * s, a.y * s); }
		/// <summary>
		/// Float division never throws; a zero component in the divisor gives infinity or NaN in
		/// that component.
		/// </summary>
		public static vec2 operator /(vec2 a, vec2 b) { return new vec2(a.x / b.x, a.y / b.y); }
		public static vec2 operator /(vec2 a, float s) { return new vec2(a.x / s, a.y / s); }

		public static explicit operator Float2(vec2 v) { return new Float2(v); }

		/// <summary>
		/// Exact float comparison; a NaN component makes a vector unequal to itself.
		/// </summary>
		public static bool operator ==(vec2 a, vec2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(vec2 a, vec2 b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is vec2 && this == (vec2)obj; }

		/// <summary>
		/// Swapped components such as (1,2) and (2,1) hash alike, and x equal to y hashes to 0.
		/// </summary>
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }

		public override string ToString() { return "(" + x + "," + y + ")"; }
	}
}
