// Engine stand-in for the vector functions of via.vector, via.quaternion and via.matrix that the
// game calls most (row vectors: a point p moves to p * m, the rows of m are its X, Y, Z axes and
// position). Rotation orders are read as in Geometry.Euler.
using System;
using System.Linq;
using via;

namespace StandIn
{
	static class Vectors
	{
		static float[] F(object v)
		{
			return v switch
			{
				vec2 a => new[] { a.x, a.y },
				vec3 a => new[] { a.x, a.y, a.z },
				vec4 a => new[] { a.x, a.y, a.z, a.w },
				_ => null,
			};
		}

		static object V(float[] f)
		{
			return f.Length == 2 ? new vec2(f[0], f[1]) : f.Length == 3 ? new vec3(f[0], f[1], f[2]) : new vec4(f[0], f[1], f[2], f[3]);
		}

		static float Dot(object a, object b)
		{
			float[] x = F(a), y = F(b);
			float sum = 0;
			for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
				sum += x[i] * y[i];
			return sum;
		}

		static object Scaled(object v, float s) { return V(F(v).Select(c => c * s).ToArray()); }

		static object Normalized(object v)
		{
			float len = MathF.Sqrt(Dot(v, v));
			return len == 0 ? v : Scaled(v, 1 / len);
		}

		static vec4 Times(vec4 v, mat4 m) { return m.m0 * v.x + m.m1 * v.y + m.m2 * v.z + m.m3 * v.w; }

		static mat4 Rotation(Quaternion q) { return Geometry.Matrix(vec3.Zero, q, vec3.One); }

		static Quaternion Rotation(mat4 m)
		{
			return Geometry.FromAxes(Geometry.Normal(new vec3(m.m0)), Geometry.Normal(new vec3(m.m1)), Geometry.Normal(new vec3(m.m2)));
		}

		static Quaternion Normalized(Quaternion q)
		{
			float len = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return len == 0 ? q : new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len);
		}

		static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			float cos = Dot(a, b);
			if (cos < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			float wa = 1 - t, wb = t;
			if (cos < 0.9995f)
			{
				float angle = MathF.Acos(cos), sin = MathF.Sin(angle);
				wa = MathF.Sin((1 - t) * angle) / sin;
				wb = MathF.Sin(t * angle) / sin;
			}
			return Normalized(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}

		static mat4 Inverse(mat4 m)
		{
			var a = new float[4, 8];
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
				{
					a[r, c] = m[r, c];
					a[r, c + 4] = r == c ? 1 : 0;
				}
			for (int c = 0; c < 4; c++)
			{
				int pivot = c;
				for (int r = c + 1; r < 4; r++)
					if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
						pivot = r;
				if (a[pivot, c] == 0)
					return m;
				for (int k = 0; k < 8; k++)
					(a[c, k], a[pivot, k]) = (a[pivot, k], a[c, k]);
				float p = a[c, c];
				for (int k = 0; k < 8; k++)
					a[c, k] /= p;
				for (int r = 0; r < 4; r++)
					if (r != c && a[r, c] != 0)
					{
						float f = a[r, c];
						for (int k = 0; k < 8; k++)
							a[r, k] -= f * a[c, k];
					}
			}
			var inv = new mat4();
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					inv[r, c] = a[r, c + 4];
			return inv;
		}

		internal static void Register()
		{
			const string v = "via.vector::";
			Dispatcher.On(v + "dot", (self, a) => Dot(a[0], a[1]));
			Dispatcher.On(v + "cross", (self, a) => a[0] is vec2 p && a[1] is vec2 q ? p.x * q.y - p.y * q.x
				: Geometry.Cross(new vec3(F(a[0])[0], F(a[0])[1], F(a[0])[2]), (vec3)a[1]));
			Dispatcher.On(v + "length", (self, a) => MathF.Sqrt(Dot(a[0], a[0])));
			Dispatcher.On(v + "lengthSq", (self, a) => Dot(a[0], a[0]));
			Dispatcher.On(v + "distance", (self, a) => MathF.Sqrt(Dot(V(F(a[0]).Zip(F(a[1]), (x, y) => x - y).ToArray()), V(F(a[0]).Zip(F(a[1]), (x, y) => x - y).ToArray()))));
			Dispatcher.On(v + "normalize", (self, a) => Normalized(a[0]));
			Dispatcher.On(v + "normalizeFast", (self, a) => Normalized(a[0]));
			Dispatcher.On(v + "setLength", (self, a) => Scaled(Normalized(a[0]), (float)a[1]));
			Dispatcher.On(v + "lerp", (self, a) => V(F(a[0]).Zip(F(a[1]), (x, y) => x + (y - x) * (float)a[2]).ToArray()));
			Dispatcher.On(v + "transform", (self, a) => a[1] is Quaternion q ? q * (vec3)a[0]
				: a[0] is vec3 p ? Times(new vec4(p, 1), (mat4)a[1]) : Times((vec4)a[0], (mat4)a[1]));
			Dispatcher.On(v + "transformCoord", (self, a) =>
			{
				var p = Times(new vec4((vec3)a[0], 1), (mat4)a[1]);
				return new vec3(p) / (p.w == 0 ? 1 : p.w);
			});
			Dispatcher.On(v + "transformNormal", (self, a) => a[0] is vec3 p ? new vec3(Times(new vec4(p, 0), (mat4)a[1]))
				: Times(new vec4(new vec3((vec4)a[0]), 0), (mat4)a[1]));

			const string q = "via.quaternion::";
			// mul(q, v): q turned further by the rotation vector v (its axis, by its length in radians)
			Dispatcher.On(q + "mul", (self, a) => a[1] is Quaternion r ? (Quaternion)a[0] * r
				: a[1] is vec3 v ? Geometry.Axis(v, Geometry.Length(v)) * (Quaternion)a[0] : null);
			Dispatcher.On(q + "makeRotationAxis", (self, a) => Geometry.Axis((vec3)a[0], (float)a[1]));
			Dispatcher.On(q + "makeEuler", (self, a) => Geometry.Euler((vec3)a[0], a[1].ToString()));
			Dispatcher.On(q + "eulerAngle", (self, a) => Geometry.Angles((Quaternion)a[0], a[1].ToString()));
			Dispatcher.On(q + "makeRotationRollPitchYaw", (self, a) =>
				Geometry.Euler(a[0] is vec3 e ? e : new vec3((float)a[0], (float)a[1], (float)a[2]), "ZXY"));
			Dispatcher.On(q + "makeRotationMatrix", (self, a) => Rotation((mat4)a[0]));
			Dispatcher.On(q + "makeRotationArc", (self, a) =>
			{
				vec3 from = Geometry.Normal((vec3)a[0]), to = Geometry.Normal((vec3)a[1]);
				vec3 axis = Geometry.Cross(from, to);
				float d = Math.Clamp(Dot(from, to), -1, 1);
				if (axis == vec3.Zero)
					axis = d > 0 ? vec3.AxisY : Geometry.Cross(from, Math.Abs(from.x) < 0.9f ? vec3.AxisX : vec3.AxisY);
				return Geometry.Axis(axis, MathF.Acos(d));
			});
			Dispatcher.On(q + "inverse", (self, a) => Geometry.Inverse((Quaternion)a[0]));
			Dispatcher.On(q + "conjugate", (self, a) => { var r = (Quaternion)a[0]; return new Quaternion(-r.x, -r.y, -r.z, r.w); });
			Dispatcher.On(q + "normalize", (self, a) => Normalized((Quaternion)a[0]));
			Dispatcher.On(q + "lengthSq", (self, a) => Dot((Quaternion)a[0], (Quaternion)a[0]));
			Dispatcher.On(q + "slerp", (self, a) => Slerp((Quaternion)a[0], (Quaternion)a[1], (float)a[2]));
			Dispatcher.On(q + "lerp", (self, a) =>
			{
				Quaternion r0 = (Quaternion)a[0], r1 = (Quaternion)a[1];
				float t = (float)a[2], s = Dot(r0, r1) < 0 ? -t : t;
				return Normalized(new Quaternion(r0.x * (1 - t) + r1.x * s, r0.y * (1 - t) + r1.y * s, r0.z * (1 - t) + r1.z * s, r0.w * (1 - t) + r1.w * s));
			});
			Dispatcher.On(q + "getDirection", (self, a) => (Quaternion)a[0] * vec3.AxisZ);
			Dispatcher.On(q + "isNanOrInfiniteOrZero", (self, a) =>
			{
				var r = (Quaternion)a[0];
				return !float.IsFinite(r.x + r.y + r.z + r.w) || Dot(r, r) == 0;
			});

			const string m = "via.matrix::";
			Dispatcher.On(m + "mul", (self, a) => (mat4)a[0] * (mat4)a[1]);
			Dispatcher.On(m + "inverse", (self, a) => Inverse((mat4)a[0]));
			Dispatcher.On(m + "inverseFast", (self, a) => Inverse((mat4)a[0]));
			Dispatcher.On(m + "makeTranslate", (self, a) => Geometry.Matrix((vec3)a[0], Quaternion.Identity, vec3.One));
			Dispatcher.On(m + "makeScale", (self, a) => Geometry.Matrix(vec3.Zero, Quaternion.Identity, (vec3)a[0]));
			Dispatcher.On(m + "makeRotateQuaternion", (self, a) => Rotation((Quaternion)a[0]));
			Dispatcher.On(m + "rotateQuaternion", (self, a) => Rotation((mat4)a[0]));
			Dispatcher.On(m + "makeRotateAxis", (self, a) => Rotation(Geometry.Axis((vec3)a[0], (float)a[1])));
			Dispatcher.On(m + "makeRotateX", (self, a) => Rotation(Geometry.Axis(vec3.AxisX, (float)a[0])));
			Dispatcher.On(m + "makeRotateY", (self, a) => Rotation(Geometry.Axis(vec3.AxisY, (float)a[0])));
			Dispatcher.On(m + "makeRotateZXY", (self, a) => Rotation(Geometry.Euler((vec3)a[0], "ZXY")));
			Dispatcher.On(m + "makeRotateZYX", (self, a) => Rotation(Geometry.Euler((vec3)a[0], "ZYX")));
			Dispatcher.On(m + "makeEuler", (self, a) => Rotation(Geometry.Euler((vec3)a[0], a[1].ToString())));
			Dispatcher.On(m + "eulerAngleZXY", (self, a) => Geometry.Angles(Rotation((mat4)a[0]), "ZXY"));
		}
	}
}
