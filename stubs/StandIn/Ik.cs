// Engine stand-in for via.motion.ik.calculate2BoneHingeIK (a limb's two-bone solve: the end joint is
// brought to the target, or as near as the limb reaches, the middle joint bending toward the root
// joint's up axis; each joint turns by the least rotation that points its bone to its new child, via.quaternion.makeRotationArc of Vectors.cs) and
// for via.physics.System.castSphere, the sphere sweep the game's foot and hand placement casts: the
// ray of the sweep (via.physics.System.castRay, Physics.cs, with the sweep's filter) meets a face where the sphere's center
// comes within its radius of that face's plane.
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.physics;

namespace StandIn
{
	static class Ik
	{
		static vec3 Row(mat4 m, int i) { return new vec3(m[i]); }

		/// <summary>The unit axis of a matrix that a via.motion.AxisDirection names.</summary>
		static vec3 Axis(mat4 m, via.motion.AxisDirection d)
		{
			var axis = Geometry.Normal(Row(m, (int)d % 3));
			return (int)d >= 3 ? -axis : axis;
		}

		/// <summary>A world matrix turned by q about its own position (its scale kept).</summary>
		static mat4 Turned(mat4 m, Quaternion q, vec3 at)
		{
			return new mat4(new vec4(q * Row(m, 0), 0), new vec4(q * Row(m, 1), 0), new vec4(q * Row(m, 2), 0), new vec4(at, 1));
		}

		static object Solve(object[] a)
		{
			mat4 w0 = (mat4)a[0], w1 = (mat4)a[1], w2 = (mat4)a[2];
			vec3 target = (vec3)a[3], p0 = Row(w0, 3), p1 = Row(w1, 3), p2 = Row(w2, 3);
			float upper = Geometry.Length(p1 - p0), lower = Geometry.Length(p2 - p1);
			if (upper == 0 || lower == 0)
				return null; // a limb of no length has nothing to bend
			vec3 to = target - p0;
			float reach = Math.Clamp(Geometry.Length(to), Math.Abs(upper - lower) + 1e-4f, upper + lower - 1e-4f);
			vec3 dir = Geometry.Normal(to);
			vec3 up = Axis(w0, (via.motion.AxisDirection)a[5]);
			vec3 side = Geometry.Normal(up - dir * Geometry.Dot(up, dir));
			float cos = (upper * upper + reach * reach - lower * lower) / (2 * upper * reach);
			vec3 knee = p0 + (dir * cos + side * MathF.Sqrt(Math.Max(0, 1 - cos * cos))) * upper;
			vec3 end = p0 + dir * reach;
			var q0 = via.quaternion.makeRotationArc(p1 - p0, knee - p0);
			var q1 = via.quaternion.makeRotationArc(q0 * (p2 - p1), end - knee) * q0;
			a[0] = Turned(w0, q0, p0);
			a[1] = Turned(w1, q1, knee);
			a[2] = Turned(w2, q1, end);
			return null;
		}

		/// <summary>A sphere swept from start to end against the colliders: its first touch, as a ray cast finds the faces.</summary>
		static object Sweep(object[] a)
		{
			var sphere = (Sphere)a[0];
			vec3 start = (vec3)a[1] + sphere.pos, sweep = (vec3)a[2] - (vec3)a[1];
			float length = Geometry.Length(sweep), r = sphere.r;
			var result = (ShapeCastResult)a[a.Length - 1];
			var query = new CastRayQuery();
			query.Options = a[3] is uint options ? options : 0;
			query.FilterInfo = a.OfType<FilterInfo>().FirstOrDefault();
			query.setRay(start, length > 0 ? sweep / length : new vec3(0, -1, 0), length + r);
			var rays = new CastRayResult();
			via.physics.System.castRay(query, rays);
			var hits = new List<(ContactPoint, Collidable)>();
			for (uint i = 0; i < rays.NumContactPoints; i++)
			{
				var point = rays.getContactPoint(i);
				float slant = Math.Abs(Geometry.Dot(Geometry.Normal(sweep), point.Normal));
				float at = Math.Max(0, point.Distance - (slant > 1e-4f ? r / slant : r));
				if (at > length)
					continue;
				vec3 center = start + Geometry.Normal(sweep) * at;
				hits.Add((new ContactPoint { Position = center - point.Normal * r, Normal = point.Normal, Distance = at, TimeOfImpact = length > 0 ? at / length : 0 }, rays.getContactCollidable(i)));
			}
			hits.Sort((x, y) => x.Item1.Distance.CompareTo(y.Item1.Distance));
			Dispatcher.Keep(result, Held, hits);
			return null;
		}

		const string Held = "via.physics.ShapeCastResult::Hits";

		static (ContactPoint, Collidable)? HitOf(object result, uint i)
		{
			var hits = Dispatcher.Get<List<(ContactPoint, Collidable)>>(result, Held, null);
			return hits != null && i < hits.Count ? hits[(int)i] : null;
		}

		internal static void Register()
		{
			Dispatcher.On("via.motion.ik::calculate2BoneHingeIK", (self, a) => Solve(a));
			Dispatcher.On("via.physics.System::castSphere", (self, a) => Sweep(a));
			const string rs = "via.physics.ShapeCastResult::";
			Dispatcher.On(rs + "get_NumContactPoints", (self, a) => (uint)(Dispatcher.Get<List<(ContactPoint, Collidable)>>(self, Held, null)?.Count ?? 0));
			Dispatcher.On(rs + "getContactPoint", (self, a) => HitOf(self, (uint)a[0])?.Item1 ?? default(ContactPoint));
			Dispatcher.On(rs + "getContactCollidable", (self, a) => HitOf(self, (uint)a[0])?.Item2);
		}
	}
}
