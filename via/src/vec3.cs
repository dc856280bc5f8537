/*
 * Three-float value type with component-wise operators, exact equality and a "(x,y,z)" text form
 * that Parse reads back. Constructors take a Float3, a vec4 (dropping w) or a vec2 plus z.
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// xyz vector: the fields and the component arithmetic its callers use; the vector functions
	/// (dot, cross, normalize …) stay engine calls in via.vector.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct vec3
	{
		public float x;
		public float y;
		public float z;

		public static readonly vec3 Zero = new vec3(0, 0, 0);
		public static readonly vec3 One = new vec3(1, 1, 1);
		public static readonly vec3 AxisX = new vec3(1, 0, 0);
		public static readonly vec3 AxisY = new vec3(0, 1, 0);
		public static readonly vec3 AxisZ = new vec3(0, 0, 1);
		/// <summary>
		/// Every component is float.MaxValue.
		/// </summary>
		public static readonly vec3 Max = new vec3(float.MaxValue, float.MaxValue, float.MaxValue);

		public vec3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public vec3(Float3 v) : this(v.x, v.y, v.z) { }

		/// <summary>
		/// Keeps x, y and z and drops w.
		/// </summary>
		public vec3(vec4 v) : this(v.x, v.y, v.z) { }

		public vec3(vec2 v, float z) : this(v.x, v.y, z) { }

		/// <summary>
		/// Index 0 is x, 1 is y and 2 is z; any other index throws IndexOutOfRangeException.
		/// </summary>
		public float this[int i]
		{
			get
			{
				if (i == 0) return x;
				else if (i == 1) return y;
				else if (i == 2) return z;
				else throw new IndexOutOfRangeException();
			}
			set
			{
				if (i == 0) x = value;
				else if (i == 1) y = value;
				else if (i == 2) z = value;
				else throw new IndexOutOfRangeException();
			}
		}

		public static vec3 operator +(vec3 a, vec3 b) { return new vec3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static vec3 operator -(vec3 a, vec3 b) { return new vec3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static vec3 operator -(vec3 a) { return new vec3(-a.x, -a.y, -a.z); }
		/// <summary>
		/// Component-wise product: (1,2,3)*(2,2,2) is (2,4,6).
		/// </summary>
		public static vec3 operator *(vec3 a, vec3 b) { return new vec3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static vec3 operator *(vec3 a, float s) { return new vec3(a.x * s, a.y * s, a.z * s); }
		public static vec3 operator *(float s, vec3 a) { return new vec3(a.x * s, a.y * s, a.z * s); }
		public static vec3 operator /(vec3 a, vec3 b) { return new vec3(a.x / b.x, a.y / b.y, a.z / b.z); }
		/// <summary>
		/// A zero s gives infinities or NaN rather than an exception.
		/// </summary>
		public static vec3 operator /(vec3 a, float s) { return new vec3(a.x / s, a.y / s, a.z / s); }

		public static explicit operator Float3(vec3 v) { return new Float3(v); }

		/// <summary>
		/// Exact float comparison, so values that differ only by rounding compare unequal.
		/// </summary>
		public static bool operator ==(vec3 a, vec3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(vec3 a, vec3 b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is vec3 && this == (vec3)obj; }

		/// <summary>
		/// XOR makes any reordering of the same three components hash alike.
		/// </summary>
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public override string ToString() { return "(" + x + "," + y + "," + z + ")"; }

		/// <summary>
		/// Reads "(x,y,z)" as ToString writes it.
		/// </summary>
		public static vec3 Parse(string valueStr)
		{
			// Trim strips parentheses and spaces only at the ends: "(1, 2, 3)" becomes "1, 2, 3",
			// which splits into "1", " 2" and " 3"; float.Parse accepts the leading space.
			var values = valueStr.Trim(new char[] { '(', ')', ' ' }).Split(',');
			// Fewer than three parts throws IndexOutOfRangeException, parts after the third are
			// ignored, and a part that is not a number makes float.Parse throw.
			return new vec3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
		}
	}
}
