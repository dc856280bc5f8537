// Engine stand-in for via.math: the scalar functions (each also with its "f" name: sinf, powf …),
// applied per component to vec2/3/4 where the overload takes one, the XZ cross of math.legacy and
// worldPos2ScreenPos; via.curve's ease of numbers (linear to circ); and the geometry the scene graph needs (rotation, look-at,
// world matrix).
using System;
using System.Collections.Generic;
using via;

namespace StandIn
{
	static class Maths
	{
		static readonly Dictionary<string, Func<double[], double>> scalar = new Dictionary<string, Func<double[], double>>
		{
			["max"] = v => Math.Max(v[0], v[1]),
			["min"] = v => Math.Min(v[0], v[1]),
			["clamp"] = v => Math.Min(Math.Max(v[0], v[1]), v[2]),
			["sign"] = v => Math.Sign(v[0]),
			["abs"] = v => Math.Abs(v[0]),
			["fabs"] = v => Math.Abs(v[0]),
			["deg2rad"] = v => v[0] * Math.PI / 180,
			["rad2deg"] = v => v[0] * 180 / Math.PI,
			["rcp"] = v => 1 / v[0],
			["lerp"] = v => v[0] + (v[1] - v[0]) * v[2],
			["fsels"] = v => v[0] >= 0 ? v[1] : v[2],
			["sqrt"] = v => Math.Sqrt(v[0]),
			["sin"] = v => Math.Sin(v[0]),
			["sinh"] = v => Math.Sinh(v[0]),
			["asin"] = v => Math.Asin(v[0]),
			["cos"] = v => Math.Cos(v[0]),
			["cosh"] = v => Math.Cosh(v[0]),
			["acos"] = v => Math.Acos(v[0]),
			["tan"] = v => Math.Tan(v[0]),
			["tanh"] = v => Math.Tanh(v[0]),
			["atan"] = v => Math.Atan(v[0]),
			["atan2"] = v => Math.Atan2(v[0], v[1]),
			["exp"] = v => Math.Exp(v[0]),
			["log"] = v => Math.Log(v[0]),
			["log10"] = v => Math.Log10(v[0]),
			["log2"] = v => Math.Log2(v[0]),
			["pow"] = v => Math.Pow(v[0], v[1]),
			["ceil"] = v => Math.Ceiling(v[0]),
			["floor"] = v => Math.Floor(v[0]),
			["fmod"] = v => v[0] % v[1],
		};

		internal static void Register()
		{
			const string m = "via.math::";
			foreach (var f in scalar)
			{
				Member member = (self, a) => Apply(f.Value, a);
				Dispatcher.On(m + f.Key, member);
				Dispatcher.On(m + f.Key + "f", member);
			}
			Dispatcher.On(m + "is_nan", (self, a) => double.IsNaN(Convert.ToDouble(a[0])));
			Dispatcher.On(m + "is_infinite", (self, a) => double.IsInfinity(Convert.ToDouble(a[0])));
			Dispatcher.On(m + "is_finite", (self, a) => double.IsFinite(Convert.ToDouble(a[0])));
			Dispatcher.On(m + "is_zero", (self, a) => Convert.ToDouble(a[0]) == 0);
			Dispatcher.On("via.curve::easeInOutQuad", (self, a) => Ease(6, a[0], a[1], a[2]));
			Dispatcher.On("via.curve::ease", (self, a) => Ease((int)a[0], a[1], a[2], a[3]));
			Dispatcher.On("via.math+legacy::calcVec3CrossXZ", (self, a) =>
			{
				vec3 v0 = (vec3)a[0], v1 = (vec3)a[1];
				float y = v0.z * v1.x - v0.x * v1.z;
				return new vec3(y, y, y);
			});
			Dispatcher.On(m + "worldPos2ScreenPos", (self, a) =>
			{
				var m4 = (mat4)a[1] * (mat4)a[2];
				vec3 p = (vec3)a[0];
				var clip = m4.m0 * p.x + m4.m1 * p.y + m4.m2 * p.z + m4.m3;
				float l = 0, t = 0, w, h;
				if (a[3] is Rect r) { l = r.l; t = r.t; w = r.r - r.l; h = r.b - r.t; }
				else { w = ((Size)a[3]).w; h = ((Size)a[3]).h; }
				return new vec2(l + (clip.x / clip.w * 0.5f + 0.5f) * w, t + (0.5f - clip.y / clip.w * 0.5f) * h);
			});
		}

		static readonly Func<double, double>[] eases = { t => t, t => 1 - Math.Cos(t * Math.PI / 2), t => t * t, t => t * t * t,
			t => Math.Pow(t, 4), t => Math.Pow(t, 5), t => t == 0 ? 0 : Math.Pow(2, 10 * t - 10), t => 1 - Math.Sqrt(1 - t * t) };

		/// <summary>via.curve's ease of a number: type 0 linear, then In, Out, InOut of each family (sine … circ).</summary>
		static object Ease(int type, object start, object end, object rate)
		{
			if (start is not float s || end is not float e || rate is not float r || type < 0 || type > 21)
				return null;
			var f = eases[(type + 2) / 3];
			double t = type == 0 || type % 3 == 1 ? f(r) : type % 3 == 2 ? 1 - f(1 - r) : r < 0.5 ? f(2 * r) / 2 : 1 - f(2 - 2 * r) / 2;
			return (float)(s + (e - s) * t);
		}

		/// <summary>The function on numbers in the type of the first argument, or per component of a vector.</summary>
		static object Apply(Func<double[], double> f, object[] a)
		{
			switch (a[0])
			{
				case vec2 v: return new vec2(On(f, a, 0), On(f, a, 1));
				case vec3 v: return new vec3(On(f, a, 0), On(f, a, 1), On(f, a, 2));
				case vec4 v: return new vec4(On(f, a, 0), On(f, a, 1), On(f, a, 2), On(f, a, 3));
			}
			var values = Array.ConvertAll(a, x => Convert.ToDouble(x));
			return Convert.ChangeType(f(values), a[0].GetType());
		}

		static float On(Func<double[], double> f, object[] a, int i)
		{
			return (float)f(Array.ConvertAll(a, x => x switch
			{
				vec2 v => i == 0 ? v.x : v.y,
				vec3 v => i == 0 ? v.x : i == 1 ? v.y : v.z,
				vec4 v => i == 0 ? v.x : i == 1 ? v.y : i == 2 ? v.z : v.w,
				_ => Convert.ToDouble(x),
			}));
		}
	}

	/// <summary>Placement arithmetic of the scene graph, on via's own value types.</summary>
	static class Geometry
	{
		public static vec3 Add(vec3 a, vec3 b) { return a + b; }
		public static vec3 Sub(vec3 a, vec3 b) { return a - b; }
		public static vec3 Scale(vec3 a, vec3 b) { return a * b; }
		public static vec3 Unscale(vec3 a, vec3 b) { return a / b; }
		public static vec3 Rotate(Quaternion q, vec3 v) { return q * v; }
		public static Quaternion Mul(Quaternion a, Quaternion b) { return a * b; }
		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return n == 0 ? q : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion Axis(vec3 axis, float rad)
		{
			float len = Length(axis);
			if (len == 0)
				return Quaternion.Identity;
			float s = MathF.Sin(rad / 2) / len;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(rad / 2));
		}

		public static vec3 Cross(vec3 a, vec3 b) { return new vec3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Dot(vec3 a, vec3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Length(vec3 v) { return MathF.Sqrt(Dot(v, v)); }

		public static vec3 Normal(vec3 v)
		{
			float len = Length(v);
			return len == 0 ? v : v / len;
		}

		/// <summary>The rotation whose Z axis points along dir, with its Y axis toward up.</summary>
		public static Quaternion LookAt(vec3 dir, vec3 up)
		{
			vec3 z = Normal(dir), x = Normal(Cross(up, z));
			if (z == vec3.Zero || x == vec3.Zero)
				return Quaternion.Identity;
			return FromAxes(x, Cross(z, x), z);
		}

		/// <summary>The rotation that turns X, Y and Z into the given (unit, orthogonal) axes.</summary>
		public static Quaternion FromAxes(vec3 x, vec3 y, vec3 z)
		{
			float trace = x.x + y.y + z.z;
			if (trace > 0)
			{
				float s = MathF.Sqrt(trace + 1) * 2;
				return new Quaternion((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4);
			}
			if (x.x > y.y && x.x > z.z)
			{
				float s = MathF.Sqrt(1 + x.x - y.y - z.z) * 2;
				return new Quaternion(s / 4, (x.y + y.x) / s, (z.x + x.z) / s, (y.z - z.y) / s);
			}
			if (y.y > z.z)
			{
				float s = MathF.Sqrt(1 + y.y - x.x - z.z) * 2;
				return new Quaternion((x.y + y.x) / s, s / 4, (y.z + z.y) / s, (z.x - x.z) / s);
			}
			float t = MathF.Sqrt(1 + z.z - x.x - y.y) * 2;
			return new Quaternion((z.x + x.z) / t, (y.z + z.y) / t, t / 4, (x.y - y.x) / t);
		}

		/// <summary>
		/// The rotation by angle.x, angle.y and angle.z about X, Y and Z, applied in the order the
		/// letters of a via.math.RotationOrder name give (ZXY: Z first, then X, then Y).
		/// </summary>
		public static Quaternion Euler(vec3 angle, string order)
		{
			var q = Quaternion.Identity;
			foreach (char c in order)
			{
				int i = c - 'X';
				q = Axis(new vec3(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0), i == 0 ? angle.x : i == 1 ? angle.y : angle.z) * q;
			}
			return q;
		}

		/// <summary>The angles that Euler turns back into q.</summary>
		public static vec3 Angles(Quaternion q, string order)
		{
			var m = new float[3, 3]
			{
				{ 1 - 2 * (q.y * q.y + q.z * q.z), 2 * (q.x * q.y - q.z * q.w), 2 * (q.x * q.z + q.y * q.w) },
				{ 2 * (q.x * q.y + q.z * q.w), 1 - 2 * (q.x * q.x + q.z * q.z), 2 * (q.y * q.z - q.x * q.w) },
				{ 2 * (q.x * q.z - q.y * q.w), 2 * (q.y * q.z + q.x * q.w), 1 - 2 * (q.x * q.x + q.y * q.y) },
			};
			int i = order[0] - 'X', j = order[1] - 'X', k = order[2] - 'X';
			float s = (j - i + 3) % 3 == 1 ? 1 : -1;
			var a = new float[3];
			a[j] = MathF.Asin(Math.Clamp(-s * m[k, i], -1, 1));
			a[i] = MathF.Atan2(s * m[k, j], m[k, k]);
			a[k] = MathF.Atan2(s * m[j, i], m[i, i]);
			return new vec3(a[0], a[1], a[2]);
		}

		/// <summary>Rows: the scaled X, Y and Z axes, then the position.</summary>
		public static mat4 Matrix(vec3 pos, Quaternion q, vec3 scale)
		{
			return new mat4(new vec4(q * new vec3(scale.x, 0, 0), 0), new vec4(q * new vec3(0, scale.y, 0), 0),
				new vec4(q * new vec3(0, 0, scale.z), 0), new vec4(pos, 1));
		}
	}
}
