// Engine stand-in for via.physics: the Colliders component's collider list (count, get, set; each
// collider's GameObject is the component's), the sphere and box shapes of its colliders (their
// Sphere or Box, with Center/Radius and Extent/Coord read and written through it, TransformedShape
// placed by the object's transform), and via.physics.System.castRay: the ray of the query against
// the sphere, box and capsule colliders of running objects that its FilterInfo hits (the collider's FilterInfo, scene
// data, on a layer that meets the query's, none of its MaskBits among the query's, which name what the ray passes
// through), the nearest hit first, no contact point where nothing is hit. After the frame's lateUpdate (Frame), each pair of colliders of two running
// objects (their enabled behaviours awake) whose shapes overlap sends to the via.physics.IColliders
// components of both objects onContact the frame they meet, onOverlapping each later frame they
// overlap, and onSeparate the frame they part (sphere, box and capsule shapes). Before them the rigid
// bodies move (Havok.cs), whose ray casts (via.havok.System.castRay) meet their objects' colliders. A
// CharacterController is on Ground when another object's collider lies under its object's position
// (no deeper than a skin, Grounded). overwriteFilterInfo makes a filter a CharacterController's FilterInfo, and
// restoreFilterInfo gives back the one it had before. The physics system's collision layers and their masks are its
// collision definition (engine data: scene data's `layer NAME MASK... [meets=LAYER,...]` lines, numbered from 0 in order,
// a mask by its place in its layer; two layers meet when either's line names the other); getLayerIndex, getMaskIndex (the first layer's with that mask) and getMaskIndexInLayer answer
// them, a name not there uint.MaxValue.
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.physics;

namespace StandIn
{
	static class Physics
	{
		sealed class Hit
		{
			public Collider Collider;
			public ContactPoint Point;
		}

		static readonly Dictionary<object, List<Collider>> lists = new Dictionary<object, List<Collider>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Colliders> holders = new Dictionary<object, Colliders>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, List<Hit>> results = new Dictionary<object, List<Hit>>(ReferenceEqualityComparer.Instance);

		static readonly List<(string Name, string[] Masks, string[] Meets)> layers = new List<(string, string[], string[])>();

		/// <summary>A collision layer of scene data: its masks and, in a word meets=LAYER,…, the layers it meets (one given again is replaced).</summary>
		internal static void Layer(string name, string[] words)
		{
			var masks = words.Where(w => !w.StartsWith("meets=")).ToArray();
			var meets = words.Where(w => w.StartsWith("meets=")).SelectMany(w => w.Substring(6).Split(',')).ToArray();
			int i = layers.FindIndex(l => l.Name == name);
			if (i < 0)
				layers.Add((name, masks, meets));
			else
				layers[i] = (name, masks, meets);
		}

		/// <summary>Whether two layers meet: either's line names the other (a layer the definition has not, as one with none loaded, meets all).</summary>
		static bool Meet(uint a, uint b)
		{
			if (a >= layers.Count || b >= layers.Count)
				return true;
			return layers[(int)a].Meets.Contains(layers[(int)b].Name) || layers[(int)b].Meets.Contains(layers[(int)a].Name);
		}

		/// <summary>Whether a query's filter hits the collider: the collider's layer (scene data, 0 unless given) meets the query's
		/// and none of the collider's mask bits is one the query passes through.</summary>
		internal static bool Hits(FilterInfo query, Collidable c)
		{
			if (query == null)
				return true;
			var own = Dispatcher.Get<FilterInfo>(c, "via.physics.Collidable::FilterInfo", null);
			uint layer = own == null ? 0 : own.Layer, masks = own == null ? 0 : own.MaskBits;
			return Meet(query.Layer, layer) && (masks & query.MaskBits) == 0;
		}

		static uint Index(IEnumerable<string> names, object name)
		{
			int i = names.ToList().IndexOf(name as string);
			return i < 0 ? uint.MaxValue : (uint)i;
		}

		static List<Collider> Of(object colliders)
		{
			lock (lists)
			{
				if (!lists.TryGetValue(colliders, out var list))
					lists[colliders] = list = new List<Collider>();
				return list;
			}
		}

		static object SetCount(object self, uint count)
		{
			var list = Of(self);
			lock (lists)
			{
				while (list.Count > count)
					list.RemoveAt(list.Count - 1);
				while (list.Count < count)
					list.Add(Hold((Colliders)self, new Collider()));
			}
			return null;
		}

		static Collider Hold(Colliders holder, Collider c)
		{
			if (c != null)
				holders[c] = holder;
			return c;
		}

		static Sphere SphereOf(object shape) { return Dispatcher.Get(shape, "via.physics.SphereShape::Sphere", new Sphere(vec3.Zero, 0)); }
		static OBB BoxOf(object shape) { return Dispatcher.Get(shape, "via.physics.BoxShape::Box", new OBB(vec3.Zero, mat4.Identity)); }
		static Capsule CapsuleOf(object shape) { return Dispatcher.Get(shape, "via.physics.CapsuleShape::Capsule", new Capsule(vec3.Zero, vec3.Zero, 0)); }

		/// <summary>The point of the segment a–b nearest p.</summary>
		static vec3 Nearest(vec3 a, vec3 b, vec3 p)
		{
			vec3 ab = b - a;
			float len = Geometry.Dot(ab, ab);
			return len > 0 ? a + ab * Math.Clamp(Geometry.Dot(p - a, ab) / len, 0, 1) : a;
		}

		/// <summary>The nearest points of the segments a0–a1 and b0–b1 (found by turns, a few steps).</summary>
		internal static (vec3, vec3) Closest(vec3 a0, vec3 a1, vec3 b0, vec3 b1)
		{
			vec3 p = a0, q = Nearest(b0, b1, p);
			for (int i = 0; i < 8; i++)
			{
				p = Nearest(a0, a1, q);
				q = Nearest(b0, b1, p);
			}
			return (p, q);
		}

		/// <summary>How far apart the segments a0–a1 and b0–b1 are.</summary>
		static float SegmentsApart(vec3 a0, vec3 a1, vec3 b0, vec3 b1)
		{
			var (p, q) = Closest(a0, a1, b0, b1);
			return Geometry.Length(p - q);
		}

		/// <summary>The collider's shape placed by its object's transform (a Colliders component's, or a request set's,
		/// RequestSets.cs); one told not to update its shape (UpdateShape false) holds it in world space.</summary>
		static Shape Placed(Collider c)
		{
			var shape = Dispatcher.Get<Shape>(c, "via.physics.Collidable::Shape", null);
			var go = holders.TryGetValue(c, out var h) ? h.GameObject : Dispatcher.Get<GameObject>(c, "via.physics.Collidable::GameObject", null);
			if (shape == null || go == null || !Dispatcher.Get(c, "via.physics.Collider::UpdateShape", true))
				return shape;
			mat4 world = go.Transform.WorldMatrix;
			if (shape is SphereShape)
			{
				var s = SphereOf(shape);
				var scale = go.Transform.LocalScale;
				var placed = new SphereShape();
				Dispatcher.Keep(placed, "via.physics.SphereShape::Sphere", new Sphere(s.pos * world, s.r * Math.Max(scale.x, Math.Max(scale.y, scale.z))));
				return placed;
			}
			if (shape is BoxShape)
			{
				var b = BoxOf(shape);
				var placed = new BoxShape();
				Dispatcher.Keep(placed, "via.physics.BoxShape::Box", new OBB(b.extent, b.coord * world));
				return placed;
			}
			if (shape is CapsuleShape)
			{
				var k = CapsuleOf(shape);
				var scale = go.Transform.LocalScale;
				var placed = new CapsuleShape();
				Dispatcher.Keep(placed, "via.physics.CapsuleShape::Capsule", new Capsule(k.p0 * world, k.p1 * world, k.r * Math.Max(scale.x, Math.Max(scale.y, scale.z))));
				return placed;
			}
			return shape;
		}

		/// <summary>The distance along the ray (unit dir) to the shape's surface, or -1; a ray from inside meets only back faces (0 when they count).</summary>
		static float Cross(Shape shape, vec3 from, vec3 dir, out vec3 normal, bool backfaces = true)
		{
			normal = vec3.Zero;
			if (shape is SphereShape)
			{
				var s = SphereOf(shape);
				vec3 o = from - s.pos;
				float b = Geometry.Dot(o, dir), c = Geometry.Dot(o, o) - s.r * s.r, d = b * b - c;
				if (d < 0)
					return -1;
				float t = -b - MathF.Sqrt(d);
				if (t < 0)
					t = c <= 0 && backfaces ? 0 : -1;
				if (t >= 0)
					normal = Geometry.Normal(from + dir * t - s.pos);
				return t;
			}
			if (shape is BoxShape)
			{
				var box = BoxOf(shape);
				vec3[] axes = { new vec3(box.coord.m0.x, box.coord.m0.y, box.coord.m0.z), new vec3(box.coord.m1.x, box.coord.m1.y, box.coord.m1.z), new vec3(box.coord.m2.x, box.coord.m2.y, box.coord.m2.z) };
				float[] extent = { box.extent.x, box.extent.y, box.extent.z };
				vec3 o = from - new vec3(box.coord.m3.x, box.coord.m3.y, box.coord.m3.z);
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float len = Geometry.Length(axes[i]);
					vec3 axis = axes[i] / len;
					float e = extent[i] * len, p = Geometry.Dot(o, axis), q = Geometry.Dot(dir, axis);
					if (MathF.Abs(q) < 1e-6f)
					{
						if (MathF.Abs(p) > e)
							return -1;
						continue;
					}
					float t0 = (-e - p) / q, t1 = (e - p) / q;
					var n = q > 0 ? -axis : axis;
					if (t0 > t1)
						(t0, t1) = (t1, t0);
					if (t0 > near)
					{
						near = t0;
						normal = n;
					}
					far = Math.Min(far, t1);
					if (near > far)
						return -1;
				}
				return near > 0 || backfaces ? near : -1;
			}
			if (shape is CapsuleShape)
			{
				// the nearest of the side (a cylinder about the segment) and the two end spheres
				var c = CapsuleOf(shape);
				vec3 inside = from - Nearest(c.p0, c.p1, from);
				if (Geometry.Dot(inside, inside) <= c.r * c.r)
					return backfaces ? 0 : -1;
				float best = -1;
				foreach (var end in new[] { c.p0, c.p1 })
				{
					vec3 o = from - end;
					float b = Geometry.Dot(o, dir), d = b * b - (Geometry.Dot(o, o) - c.r * c.r);
					float t = d < 0 ? -1 : -b - MathF.Sqrt(d);
					if (t >= 0 && (best < 0 || t < best))
						best = t;
				}
				vec3 ba = c.p1 - c.p0, oa = from - c.p0;
				float baba = Geometry.Dot(ba, ba), bard = Geometry.Dot(ba, dir), baoa = Geometry.Dot(ba, oa);
				float qa = baba - bard * bard, qb = baba * Geometry.Dot(dir, oa) - baoa * bard, qc = baba * Geometry.Dot(oa, oa) - baoa * baoa - c.r * c.r * baba;
				float h = qb * qb - qa * qc;
				if (qa > 1e-6f && h >= 0)
				{
					float t = (-qb - MathF.Sqrt(h)) / qa, y = baoa + t * bard;
					if (t >= 0 && y > 0 && y < baba && (best < 0 || t < best))
						best = t;
				}
				if (best >= 0)
					normal = Geometry.Normal(from + dir * best - Nearest(c.p0, c.p1, from + dir * best));
				return best;
			}
			return -1;
		}

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static vec3 Centre(Shape s)
		{
			if (s is SphereShape)
				return SphereOf(s).pos;
			if (s is CapsuleShape)
				return (CapsuleOf(s).p0 + CapsuleOf(s).p1) * 0.5f;
			var m = BoxOf(s).coord.m3;
			return new vec3(m.x, m.y, m.z);
		}

		static vec3[] Axes(OBB b)
		{
			return new[] { new vec3(b.coord.m0.x, b.coord.m0.y, b.coord.m0.z) * b.extent.x, new vec3(b.coord.m1.x, b.coord.m1.y, b.coord.m1.z) * b.extent.y, new vec3(b.coord.m2.x, b.coord.m2.y, b.coord.m2.z) * b.extent.z };
		}

		/// <summary>The half length of a box's shadow on an axis.</summary>
		static float Reach(OBB b, vec3 axis) { return Axes(b).Sum(e => MathF.Abs(Geometry.Dot(e, axis))); }

		static bool Overlap(Shape a, Shape b)
		{
			if (b is CapsuleShape && !(a is CapsuleShape))
				(a, b) = (b, a);
			if (a is CapsuleShape)
			{
				var c = CapsuleOf(a);
				if (b is CapsuleShape)
				{
					var e = CapsuleOf(b);
					return SegmentsApart(c.p0, c.p1, e.p0, e.p1) <= c.r + e.r;
				}
				if (b is SphereShape)
				{
					var s = SphereOf(b);
					vec3 d = s.pos - Nearest(c.p0, c.p1, s.pos);
					return Geometry.Dot(d, d) <= (c.r + s.r) * (c.r + s.r);
				}
				if (b is BoxShape)
				{
					// spheres of the capsule's radius along its segment, no farther apart than the radius
					vec3 ab = c.p1 - c.p0;
					int steps = c.r > 0 ? (int)MathF.Ceiling(Geometry.Length(ab) / c.r) : 1;
					for (int i = 0; i <= steps; i++)
					{
						var ball = new SphereShape();
						Dispatcher.Keep(ball, "via.physics.SphereShape::Sphere", new Sphere(c.p0 + ab * ((float)i / Math.Max(steps, 1)), c.r));
						if (Overlap(ball, b))
							return true;
					}
				}
				return false;
			}
			if (a is BoxShape && b is SphereShape)
				(a, b) = (b, a);
			if (a is SphereShape sa)
			{
				var s = SphereOf(sa);
				if (b is SphereShape)
				{
					var t = SphereOf(b);
					vec3 d = t.pos - s.pos;
					return Geometry.Dot(d, d) <= (s.r + t.r) * (s.r + t.r);
				}
				if (b is BoxShape)
				{
					var box = BoxOf(b);
					vec3 o = s.pos - Centre(b), near = Centre(b);
					foreach (var e in Axes(box))
					{
						float len = Geometry.Dot(e, e);
						if (len > 0)
							near = near + e * Math.Clamp(Geometry.Dot(o, e) / len, -1, 1);
					}
					vec3 d = s.pos - near;
					return Geometry.Dot(d, d) <= s.r * s.r;
				}
				return false;
			}
			if (a is BoxShape && b is BoxShape)
			{
				OBB p = BoxOf(a), q = BoxOf(b);
				vec3 d = Centre(b) - Centre(a);
				var axes = Axes(p).Concat(Axes(q)).ToList();
				foreach (var x in Axes(p).ToArray())
					foreach (var y in Axes(q))
						axes.Add(Geometry.Cross(x, y));
				foreach (var axis in axes)
				{
					var n = Geometry.Normal(axis);
					if (Geometry.Dot(n, n) > 0 && MathF.Abs(Geometry.Dot(d, n)) > Reach(p, n) + Reach(q, n))
						return false;
				}
				return true;
			}
			return false;
		}

		static void Send(GameObject go, Collider mine, Collider other, Shape a, Shape b, string what)
		{
			vec3 from = Centre(a), to = Centre(b);
			Tell(go, new CollisionInfo { CollidableA = mine, CollidableB = other, ContactPoint = new ContactPoint { Position = (from + to) * 0.5f, Normal = Geometry.Normal(from - to) } }, what);
		}

		/// <summary>Hands a contact to the object's via.physics.IColliders components (what: onContact, onOverlapping or onSeparate).</summary>
		internal static void Tell(GameObject go, CollisionInfo info, string what)
		{
			foreach (var c in go.findComponents<Component>().OfType<IColliders>().ToArray())
				try
				{
					if (what == "onContact")
						c.onContact(info);
					else if (what == "onOverlapping")
						c.onOverlapping(info);
					else
						c.onSeparate(info);
				}
				catch (Exception e)
				{
					Loop.Fault($"{c.GetType().FullName}::{what}", e);
				}
		}

		/// <summary>Whether the object runs with its enabled behaviours awake (its colliders then meet others).</summary>
		internal static bool Running(GameObject go)
		{
			var running = World.Running(go);
			return running.Length > 0 && running.All(c => !(c is Behavior b) || !b.Enabled || World.Of(c)?.Awoken != false);
		}

		/// <summary>The frame's contacts between the running objects' colliders.</summary>
		internal static void Frame()
		{
			var all = new List<(GameObject, Collider, Shape)>();
			foreach (var go in World.Objects)
				if (Running(go))
					foreach (var c in CollidersOf(go))
						if (c != null && c.Enabled && Placed(c) is Shape shape)
							all.Add((go, c, shape));
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (!ReferenceEquals(all[i].Item1, all[j].Item1) && Overlap(all[i].Item3, all[j].Item3))
					{
						var pair = (all[i].Item2, all[j].Item2);
						now.Add(pair);
						string what = touching.Contains(pair) ? "onOverlapping" : "onContact";
						Send(all[i].Item1, all[i].Item2, all[j].Item2, all[i].Item3, all[j].Item3, what);
						Send(all[j].Item1, all[j].Item2, all[i].Item2, all[j].Item3, all[i].Item3, what);
					}
			foreach (var (a, b) in touching.Except(now).ToArray())
			{
				var sa = Placed(a);
				var sb = Placed(b);
				if (holders.TryGetValue(a, out var ha) && holders.TryGetValue(b, out var hb) && sa != null && sb != null)
				{
					Send(ha.GameObject, a, b, sa, sb, "onSeparate");
					Send(hb.GameObject, b, a, sb, sa, "onSeparate");
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static CastRayResult Cast(CastRayQuery query, CastRayResult result)
		{
			result ??= new CastRayResult();
			var ray = Dispatcher.Get(query, "via.physics.CastRayQuery::Ray", new Ray(vec3.Zero, vec3.Zero));
			float reach = Dispatcher.Get(query, "via.physics.CastRayQuery::RayDistance", 0f);
			bool backfaces = (Dispatcher.Get(query, "via.physics.CastRayQuery::Options", 0u) & (uint)CastRayQuery.Option.IgnoreBackfaces) == 0;
			var filter = Dispatcher.Get<FilterInfo>(query, "via.physics.CastRayQuery::FilterInfo", null);
			var hits = new List<Hit>();
			foreach (var (go, c) in Live())
			{
				if (!Hits(filter, c))
					continue;
				float t = Cross(Placed(c), ray.from, ray.dir, out vec3 normal, backfaces);
				if (t >= 0 && t <= reach)
					hits.Add(new Hit { Collider = c, Point = new ContactPoint { Position = ray.from + ray.dir * t, Normal = normal, Distance = t, TimeOfImpact = reach > 0 ? t / reach : 0 } });
			}
			hits.Sort((a, b) => a.Point.Distance.CompareTo(b.Point.Distance));
			lock (results)
				results[result] = hits;
			return result;
		}

		/// <summary>The colliders of the running objects.</summary>
		static IEnumerable<(GameObject, Collider)> Live()
		{
			foreach (var go in World.Objects)
				if (World.Running(go).Length > 0)
					foreach (var c in CollidersOf(go))
						yield return (go, c);
		}

		/// <summary>The colliders of the object's enabled Colliders components.</summary>
		internal static IEnumerable<Collider> CollidersOf(GameObject go)
		{
			foreach (var holder in go.findComponents<Colliders>())
				if (holder.Enabled)
					foreach (var c in Of(holder).ToArray())
						yield return c;
		}

		/// <summary>The distance along the ray (unit dir) to the nearest collider of the object, or -1.</summary>
		internal static float Along(GameObject go, vec3 from, vec3 dir, bool inside, out vec3 normal)
		{
			float best = -1;
			normal = vec3.Zero;
			foreach (var c in CollidersOf(go))
				if (c != null && Cross(Placed(c), from, dir, out vec3 n, inside) is float t && t >= 0 && (best < 0 || t < best))
					(best, normal) = (t, n);
			return best;
		}

		/// <summary>Whether a collider of the object comes within r of the segment a–b, and the segment's point nearest its centre.</summary>
		internal static bool Touches(GameObject go, vec3 a, vec3 b, float r, out vec3 at)
		{
			var sweep = new CapsuleShape();
			Dispatcher.Keep(sweep, "via.physics.CapsuleShape::Capsule", new Capsule(a, b, r));
			foreach (var c in CollidersOf(go))
				if (c != null && Placed(c) is Shape shape && Overlap(sweep, shape))
				{
					at = Nearest(a, b, Centre(shape));
					return true;
				}
			at = a;
			return false;
		}

		/// <summary>A character controller is on ground when a collider of another object lies under its foot (its object's
		/// position) no deeper than a skin, looking down from its radius (at least the skin) above.</summary>
		static bool Grounded(CharacterController cc)
		{
			var go = cc.GameObject;
			float lift = Math.Max(Dispatcher.Get(cc, "via.physics.CharacterController::Radius", 0f), Skin);
			float t = Below(go, go.Transform.Position + new vec3(0, lift, 0));
			return t >= 0 && t <= lift + Skin;
		}

		internal const float Skin = 0.05f;

		/// <summary>The distance straight down from a point to the nearest collider of another running object (0 inside one), or -1.</summary>
		internal static float Below(GameObject go, vec3 from)
		{
			float best = -1;
			foreach (var (other, c) in Live())
				if (!ReferenceEquals(other, go) && Cross(Placed(c), from, new vec3(0, -1, 0), out _) is float t && t >= 0 && (best < 0 || t < best))
					best = t;
			return best;
		}

		static Hit HitOf(object result, uint i)
		{
			lock (results)
				return results.TryGetValue(result, out var hits) && i < hits.Count ? hits[(int)i] : null;
		}

		static void SetRay(object query, vec3 from, vec3 dir, float distance)
		{
			Dispatcher.Keep(query, "via.physics.CastRayQuery::Ray", new Ray(from, Geometry.Normal(dir)));
			Dispatcher.Keep(query, "via.physics.CastRayQuery::RayDistance", distance);
		}

		internal static void Register()
		{
			const string cs = "via.physics.Colliders::";
			Dispatcher.On(cs + "getCollidersCount", (self, a) => (uint)Of(self).Count);
			Dispatcher.On(cs + "get_NumColliders", (self, a) => (uint)Of(self).Count);
			Dispatcher.On(cs + "setCollidersCount", (self, a) => SetCount(self, (uint)a[0]));
			Member get = (self, a) => { var l = Of(self); lock (lists) return (uint)a[0] < l.Count ? l[(int)(uint)a[0]] : null; };
			Dispatcher.On(cs + "getColliders", get);
			Dispatcher.On(cs + "getCollider", get);
			Dispatcher.On(cs + "setColliders", (self, a) =>
			{
				var l = Of(self);
				lock (lists)
					if ((uint)a[0] < l.Count)
						l[(int)(uint)a[0]] = Hold((Colliders)self, (Collider)a[1]);
				return null;
			});
			Dispatcher.On("via.physics.CharacterController::get_Ground", (self, a) => ((CharacterController)self).GameObject != null && Grounded((CharacterController)self));
			const string cc = "via.physics.CharacterController::";
			Dispatcher.On(cc + "overwriteFilterInfo", (self, a) =>
			{
				if (!Dispatcher.Kept(self, cc + "Overwritten", out _))
					Dispatcher.Keep(self, cc + "Overwritten", ((CharacterController)self).FilterInfo);
				Dispatcher.Keep(self, cc + "FilterInfo", a[0]);
				return null;
			});
			Dispatcher.On(cc + "restoreFilterInfo", (self, a) => Dispatcher.Kept(self, cc + "Overwritten", out object was) ? ((CharacterController)self).FilterInfo = (FilterInfo)was : null);
			Dispatcher.On("via.physics.CollidableBase::get_Enabled", (self, a) => Dispatcher.Get(self, "via.physics.CollidableBase::Enabled", true));

			const string co = "via.physics.Collidable::";
			Dispatcher.On(co + "get_GameObject", (self, a) => holders.TryGetValue(self, out var h) ? h.GameObject : Dispatcher.Get<via.GameObject>(self, co + "GameObject", null));
			Dispatcher.On(co + "get_TransformedShape", (self, a) => Placed((Collider)self));
			Dispatcher.On(co + "get_Enabled", (self, a) => Dispatcher.Get(self, co + "Enabled", true));

			const string sp = "via.physics.SphereShape::";
			Dispatcher.On(sp + "set", (self, a) => { Dispatcher.Keep(self, sp + "Sphere", a[0]); return null; });
			Dispatcher.On(sp + "get_Sphere", (self, a) => SphereOf(self));
			Dispatcher.On(sp + "get_Center", (self, a) => SphereOf(self).pos);
			Dispatcher.On(sp + "set_Center", (self, a) => { Dispatcher.Keep(self, sp + "Sphere", new Sphere((vec3)a[0], SphereOf(self).r)); return null; });
			Dispatcher.On(sp + "get_Radius", (self, a) => SphereOf(self).r);
			Dispatcher.On(sp + "set_Radius", (self, a) => { Dispatcher.Keep(self, sp + "Sphere", new Sphere(SphereOf(self).pos, (float)a[0])); return null; });
			const string bx = "via.physics.BoxShape::";
			Dispatcher.On(bx + "set", (self, a) => { Dispatcher.Keep(self, bx + "Box", a[0]); return null; });
			Dispatcher.On(bx + "get_Box", (self, a) => BoxOf(self));
			Dispatcher.On(bx + "get_Extent", (self, a) => BoxOf(self).extent);
			Dispatcher.On(bx + "set_Extent", (self, a) => { Dispatcher.Keep(self, bx + "Box", new OBB((vec3)a[0], BoxOf(self).coord)); return null; });
			Dispatcher.On(bx + "get_Coord", (self, a) => BoxOf(self).coord);
			Dispatcher.On(bx + "set_Coord", (self, a) => { Dispatcher.Keep(self, bx + "Box", new OBB(BoxOf(self).extent, (mat4)a[0])); return null; });
			const string cp = "via.physics.CapsuleShape::";
			Dispatcher.On(cp + "get_Capsule", (self, a) => CapsuleOf(self));
			Dispatcher.On(cp + "get_PosA", (self, a) => CapsuleOf(self).p0);
			Dispatcher.On(cp + "set_PosA", (self, a) => { var c = CapsuleOf(self); Dispatcher.Keep(self, cp + "Capsule", new Capsule((vec3)a[0], c.p1, c.r)); return null; });
			Dispatcher.On(cp + "get_PosB", (self, a) => CapsuleOf(self).p1);
			Dispatcher.On(cp + "set_PosB", (self, a) => { var c = CapsuleOf(self); Dispatcher.Keep(self, cp + "Capsule", new Capsule(c.p0, (vec3)a[0], c.r)); return null; });
			Dispatcher.On(cp + "get_Radius", (self, a) => CapsuleOf(self).r);
			Dispatcher.On(cp + "set_Radius", (self, a) => { var c = CapsuleOf(self); Dispatcher.Keep(self, cp + "Capsule", new Capsule(c.p0, c.p1, (float)a[0])); return null; });
			Dispatcher.On("via.physics.Shape::get_ShapeType", (self, a) => self is CapsuleShape ? ShapeType.Capsule : self is SphereShape ? ShapeType.Sphere
				: self is BoxShape ? ShapeType.Box : ShapeType.Invalid);

			const string q = "via.physics.CastRayQuery::";
			Dispatcher.On(q + "setRay", (self, a) =>
			{
				if (a.Length == 2)
				{
					vec3 from = (vec3)a[0], to = (vec3)a[1];
					vec3 d = to - from;
					SetRay(self, from, d, Geometry.Length(d));
				}
				else
					SetRay(self, (vec3)a[0], (vec3)a[1], (float)a[2]);
				return null;
			});
			const string ps = "via.physics.System::";
			Dispatcher.On(ps + "getLayerIndex", (self, a) => Index(layers.Select(l => l.Name), a[0]));
			Dispatcher.On(ps + "getMaskIndex", (self, a) => layers.Select(l => Index(l.Masks, a[0])).FirstOrDefault(i => i != uint.MaxValue, uint.MaxValue));
			Dispatcher.On(ps + "getMaskIndexInLayer", (self, a) => (uint)a[0] < layers.Count ? Index(layers[(int)(uint)a[0]].Masks, a[1]) : uint.MaxValue);
			Dispatcher.On(ps + "castRay", (self, a) => Cast((CastRayQuery)a[0], a.Length > 1 ? (CastRayResult)a[1] : null));
			Dispatcher.On(ps + "castRayAsync", (self, a) => Cast((CastRayQuery)a[0], (CastRayResult)a[1]));
			const string rs = "via.physics.CastRayResult::";
			Dispatcher.On(rs + "get_NumContactPoints", (self, a) => { lock (results) return (uint)(results.TryGetValue(self, out var h) ? h.Count : 0); });
			Dispatcher.On(rs + "get_Finished", (self, a) => true);
			Dispatcher.On(rs + "getContactPoint", (self, a) => HitOf(self, (uint)a[0])?.Point ?? default(ContactPoint));
			Dispatcher.On(rs + "getContactCollidable", (self, a) => HitOf(self, (uint)a[0])?.Collider);
			Dispatcher.On(rs + "clear", (self, a) => { lock (results) results.Remove(self); return null; });
		}
	}
}
