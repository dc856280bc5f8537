/*
 * Two small float vector structs, Float2 and Float3, built the same way: public component fields,
 * constructors that copy the leading components of vec types, a bounds-checked indexer, exact
 * per-component equality and a text form. ToString writes "(x,y)" or "(x,y,z)", and Parse reads
 * that form back by stripping the parentheses and splitting on commas. Equals, == and != all come
 * down to float comparison of each component, while GetHashCode XORs the component hashes.
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// xy
	/// </summary>
	[System.Serializable]
  [NativeType]
  public struct Float2
  {
    public float x;
    public float y;

    /// <summary>
    /// 全要素0
    /// </summary>
    public static readonly Float2 Zero = new Float2(0, 0);
    /// <summary>
    /// 全要素1
    /// </summary>
    public static readonly Float2 One = new Float2(1, 1);

    public Float2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public Float2(vec2 v)
		{
			this.x = v.x;
			this.y = v.y;
		}

		/// <summary>
		/// Only x and y are copied; the vector's z, and w for vec4, are dropped.
		/// </summary>
		public Float2(vec3 v)
		{
			this.x = v.x;
			this.y = v.y;
		}

		public Float2(vec4 v)
		{
			this.x = v.x;
			this.y = v.y;
		}


		/// <summary>
		/// Index 0 maps to x and 1 to y; any other index, negatives included, throws
		/// IndexOutOfRangeException on both get and set.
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

		public override bool Equals(object obj)
		{
			return obj is Float2 && this == (Float2)obj;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode();
		}

		/// <summary>
		/// Uses float ==, so a NaN component makes a value unequal even to itself, and 0 and -0
		/// compare equal.
		/// </summary>
		public static bool operator ==(Float2 a, Float2 b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Float2 a, Float2 b)
		{
			return a.x != b.x || a.y != b.y;
		}

		/// <summary>
		/// Delegates to the vec2 constructor that takes a Float2.
		/// </summary>
		public static explicit operator vec2(Float2 v)
		{
			return new vec2(v);
		}


		#region 文字列
		/// <summary>
		/// 文字列に変換
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			return "(" + x + "," + y + ")";
		}

		/// <summary>
		/// 文字列からFloat2に変換する
		/// ( , v)で囲んでください
		/// </summary>
		public static Float2 Parse(string valueStr)
		{
			// Trim removes only leading and trailing parentheses, so "(1.5,2)" becomes "1.5,2" and
			// then splits into "1.5" and "2".
			var removeBracket = valueStr.Trim(new char[] { '(', ')' });
			var values = removeBracket.Split(new char[] { ',' });
			// Fewer than two pieces throws IndexOutOfRangeException from the array, extra pieces
			// are ignored, and each piece goes through float.Parse with its usual rules.
			return new Float2(float.Parse(values[0]), float.Parse(values[1]));
		}
		#endregion
	}

	/// <summary>
	/// xyz
	/// </summary>
	[System.Serializable]
  [NativeType]
  public struct Float3
  {
    public float x;
    public float y;
    public float z;

    /// <summary>
    /// 全要素0
    /// </summary>
    public static readonly Float3 Zero = new Float3(0, 0, 0);
    /// <summary>
    /// 全要素1
    /// </summary>
    public static readonly Float3 One = new Float3(1, 1, 1);

    public Float3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Float3(vec3 v)
		{
			this.x = v.x;
			this.y = v.y;
			this.z = v.z;
		}

		/// <summary>
		/// Keeps x, y and z and drops w.
		/// </summary>
		public Float3(vec4 v)
		{
			this.x = v.x;
			this.y = v.y;
			this.z = v.z;
		}


		/// <summary>
		/// Same mapping as Float2 with 2 for z; any other index throws.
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

		public override bool Equals(object obj)
		{
			return obj is Float3 && this == (Float3)obj;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public static bool operator ==(Float3 a, Float3 b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Float3 a, Float3 b)
		{
			return a.x != b.x || a.y != b.y || a.z != b.z;
		}

		public static explicit operator vec3(Float3 v)
		{
			return new vec3(v);
		}


		#region 文字列
		/// <summary>
		/// 文字列に変換
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			return "(" + x + "," + y + "," + z + ")";
		}

		/// <summary>
		/// 文字列からfloat3に変換する
		/// ( , v)で囲んでください
		/// </summary>
		public static Float3 Parse(string valueStr)
		{
			var removeBracket = valueStr.Trim(new char[] { '(', ')' });
			var values = removeBracket.Split(new char[] { ',' });
			// Needs at least three comma-separated pieces; a fourth or later one is ignored.
			return new Float3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
		}
		#endregion
	}
}
