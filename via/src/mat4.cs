using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// 4x4 matrix in rows (m0..m3): a point is a row vector times the matrix, rows m0..m2 hold the
	/// axes and m3 the translation. a * b applies a first, then b. The matrix functions stay engine
	/// calls in via.matrix.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct mat4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static readonly mat4 Zero = new mat4();
		public static readonly mat4 Identity = new mat4(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

		public mat4(float m00, float m01, float m02, float m03,
			float m10, float m11, float m12, float m13,
			float m20, float m21, float m22, float m23,
			float m30, float m31, float m32, float m33)
		{
			this.m00 = m00; this.m01 = m01; this.m02 = m02; this.m03 = m03;
			this.m10 = m10; this.m11 = m11; this.m12 = m12; this.m13 = m13;
			this.m20 = m20; this.m21 = m21; this.m22 = m22; this.m23 = m23;
			this.m30 = m30; this.m31 = m31; this.m32 = m32; this.m33 = m33;
		}

		public mat4(vec4 m0, vec4 m1, vec4 m2, vec4 m3)
			: this(m0.x, m0.y, m0.z, m0.w, m1.x, m1.y, m1.z, m1.w, m2.x, m2.y, m2.z, m2.w, m3.x, m3.y, m3.z, m3.w) { }

		public vec4 m0 { get { return new vec4(m00, m01, m02, m03); } set { m00 = value.x; m01 = value.y; m02 = value.z; m03 = value.w; } }
		public vec4 m1 { get { return new vec4(m10, m11, m12, m13); } set { m10 = value.x; m11 = value.y; m12 = value.z; m13 = value.w; } }
		public vec4 m2 { get { return new vec4(m20, m21, m22, m23); } set { m20 = value.x; m21 = value.y; m22 = value.z; m23 = value.w; } }
		public vec4 m3 { get { return new vec4(m30, m31, m32, m33); } set { m30 = value.x; m31 = value.y; m32 = value.z; m33 = value.w; } }

		/// <summary>
		/// Row i (0 to 3); others throw IndexOutOfRangeException.
		/// </summary>
		public vec4 this[int i]
		{
			get
			{
				if (i == 0) return m0;
				else if (i == 1) return m1;
				else if (i == 2) return m2;
				else if (i == 3) return m3;
				else throw new IndexOutOfRangeException();
			}
			set
			{
				if (i == 0) m0 = value;
				else if (i == 1) m1 = value;
				else if (i == 2) m2 = value;
				else if (i == 3) m3 = value;
				else throw new IndexOutOfRangeException();
			}
		}

		public float this[int row, int col]
		{
			get { return this[row][col]; }
			set { vec4 r = this[row]; r[col] = value; this[row] = r; }
		}

		public static mat4 operator *(mat4 a, mat4 b)
		{
			mat4 o = new mat4();
			for (int r = 0; r < 4; ++r) {
				vec4 row = a[r];
				o[r] = b.m0 * row.x + b.m1 * row.y + b.m2 * row.z + b.m3 * row.w;
			}
			return o;
		}

		/// <summary>
		/// The point v (w = 1) moved by the matrix.
		/// </summary>
		public static vec3 operator *(vec3 v, mat4 m)
		{
			return new vec3(m.m0 * v.x + m.m1 * v.y + m.m2 * v.z + m.m3);
		}

		public static bool operator ==(mat4 a, mat4 b) { return a.m0 == b.m0 && a.m1 == b.m1 && a.m2 == b.m2 && a.m3 == b.m3; }
		public static bool operator !=(mat4 a, mat4 b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is mat4 && this == (mat4)obj; }

		public override int GetHashCode() { return m0.GetHashCode() ^ m1.GetHashCode() ^ m2.GetHashCode() ^ m3.GetHashCode(); }

		public override string ToString() { return "(" + m0 + ",\n" + m1 + ",\n" + m2 + ",\n" + m3 + ")"; }

		/// <summary>
		/// Reads sixteen comma-separated numbers, rows in order; brackets and line breaks are skipped.
		/// </summary>
		public static mat4 Parse(string valueStr)
		{
			var values = valueStr.Replace('(', ' ').Replace(')', ' ').Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			mat4 o = new mat4();
			int n = 0;
			for (int i = 0; i < values.Length && n < 16; ++i) {
				if (values[i].Trim().Length == 0) continue;
				o[n / 4, n % 4] = float.Parse(values[i]);
				++n;
			}
			return o;
		}
	}
}
