// Engine stand-in for via.physics.RequestSetCollider: its request sets, each a list of collidables
// (engine data, from scene data), their count, a set's collidables by index and a set's user data:
//   via.physics.RequestSetCollider
//     + RequestSets [UserData=new:CLASS ...]   a request set, numbered from 0 in order
//       ++ Collidables Shape=new:via.physics.SphereShape Shape.Radius=R [UserData=...]   a collidable of it
// A set or collidable index past the data answers none. A collidable's GameObject is its component's, its
// user data's ParentUserData its set's user data. A set registered (registerRequestSet) is a request of that
// frame: after the frame's contacts (Frame, after Physics.cs's) the registrations are cleared. Each collidable
// of a registered set of an enabled RequestSetCollider of a running object, placed by its object's transform (one told
// not to update its shape, UpdateShape false, holds it in world space),
// that overlaps a collider (a Colliders component's, its object running with its behaviours awake, as Physics.cs
// has it) or a registered set's collidable of another object sends onOverlapping to the via.physics.IColliders components of both objects, each as its CollidableA (sphere
// and capsule shapes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using via;
using via.physics;

namespace StandIn
{
	static class RequestSets
	{
		/// <summary>A request set of scene data.</summary>
		public sealed class Set
		{
			public RequestSetColliderUserData UserData;
			public readonly List<Collider> Collidables = new List<Collider>();
		}

		static readonly ConditionalWeakTable<object, List<Set>> sets = new ConditionalWeakTable<object, List<Set>>();
		static readonly ConditionalWeakTable<object, HashSet<uint>> registered = new ConditionalWeakTable<object, HashSet<uint>>();
		static readonly ConditionalWeakTable<object, via.physics.UserData> parents = new ConditionalWeakTable<object, via.physics.UserData>();

		/// <summary>The component's sets, its collidables marked as its and their user data as its sets'.</summary>
		static List<Set> Of(object self)
		{
			var list = sets.GetOrCreateValue(self);
			foreach (var set in list)
				foreach (var c in set.Collidables)
					if (c != null)
					{
						Dispatcher.Keep(c, "via.physics.Collidable::GameObject", ((RequestSetCollider)self).GameObject);
						if (c.UserData is via.physics.UserData data && set.UserData != null)
							parents.AddOrUpdate(data, set.UserData);
					}
			return list;
		}

		static Set At(object self, object index)
		{
			var list = Of(self);
			return (uint)index < list.Count ? list[(int)(uint)index] : null;
		}

		static HashSet<uint> Registered(object self) { return registered.GetOrCreateValue(self); }

		/// <summary>The collidable's shape placed by its object's transform, as a segment and a radius (a sphere's ends meet).</summary>
		static bool Placed(Collidable c, GameObject go, out vec3 a, out vec3 b, out float r)
		{
			a = b = vec3.Zero;
			r = 0;
			var shape = c?.Shape;
			if (go == null || !(shape is SphereShape || shape is CapsuleShape))
				return false;
			bool world = c is Collider k && !Dispatcher.Get(k, "via.physics.Collider::UpdateShape", true);
			mat4 m = world ? mat4.Identity : go.Transform.WorldMatrix;
			vec3 s = world ? new vec3(1, 1, 1) : go.Transform.LocalScale;
			if (shape is SphereShape sphere)
				(a, b, r) = (sphere.Center * m, sphere.Center * m, sphere.Radius);
			else if (shape is CapsuleShape capsule)
				(a, b, r) = (capsule.PosA * m, capsule.PosB * m, capsule.Radius);
			r *= Math.Max(s.x, Math.Max(s.y, s.z));
			return true;
		}

		sealed class Part
		{
			public GameObject Go;
			public Collidable C;
			public vec3 A, B;
			public float R;
		}

		static void Send(Part mine, Part other, vec3 at, vec3 normal)
		{
			Physics.Tell(mine.Go, new CollisionInfo { CollidableA = mine.C, CollidableB = other.C, ContactPoint = new ContactPoint { Position = at, Normal = normal } }, "onOverlapping");
		}

		/// <summary>The frame's contacts of the registered request sets; then the registrations end.</summary>
		internal static void Frame()
		{
			var requests = new List<Part>();
			var others = new List<Part>();
			foreach (var go in World.Objects)
			{
				foreach (var rs in go.findComponents<RequestSetCollider>())
				{
					if (rs.Enabled && World.Running(go).Length > 0)
						foreach (uint id in Registered(rs).ToArray())
							foreach (var c in At(rs, id)?.Collidables ?? new List<Collider>())
								if (c != null && c.Enabled && Placed(c, go, out vec3 a, out vec3 b, out float r))
									requests.Add(new Part { Go = go, C = c, A = a, B = b, R = r });
					Registered(rs).Clear();
				}
				if (Physics.Running(go))
					foreach (var c in Physics.CollidersOf(go))
						if (c != null && c.Enabled && Placed(c, go, out vec3 a, out vec3 b, out float r))
							others.Add(new Part { Go = go, C = c, A = a, B = b, R = r });
			}
			for (int i = 0; i < requests.Count; i++)
				foreach (var other in requests.Skip(i + 1).Concat(others))
				{
					var mine = requests[i];
					if (ReferenceEquals(mine.Go, other.Go))
						continue;
					var (p, q) = Physics.Closest(mine.A, mine.B, other.A, other.B);
					vec3 d = q - p;
					if (Geometry.Dot(d, d) > (mine.R + other.R) * (mine.R + other.R))
						continue;
					vec3 at = (p + q) * 0.5f;
					Send(mine, other, at, Geometry.Normal(p - q));
					Send(other, mine, at, Geometry.Normal(q - p));
				}
		}

		internal static void Register()
		{
			const string rs = "via.physics.RequestSetCollider::";
			Dispatcher.On(rs + "get_RequestSets", (self, a) => sets.GetOrCreateValue(self));
			Dispatcher.On(rs + "get_NumRequestSets", (self, a) => (uint)Of(self).Count);
			Dispatcher.On(rs + "getNumCollidables", (self, a) => (uint)(At(self, a[0])?.Collidables.Count ?? 0));
			Dispatcher.On(rs + "getCollidable", (self, a) =>
			{
				var set = At(self, a[0]);
				return set != null && (uint)a[1] < set.Collidables.Count ? set.Collidables[(int)(uint)a[1]] : null;
			});
			Dispatcher.On(rs + "getRequestSetUserData", (self, a) => At(self, a[0])?.UserData);
			Dispatcher.On(rs + "registerRequestSet", (self, a) => { if (At(self, a[0]) != null) Registered(self).Add((uint)a[0]); return null; });
			Dispatcher.On(rs + "unregisterRequestSet", (self, a) => Registered(self).Remove((uint)a[0]));
			Dispatcher.On(rs + "isRegisteredRequestSet", (self, a) => Registered(self).Contains((uint)a[0]));
			Dispatcher.On("via.physics.RequestSetColliderUserData::get_ParentUserData", (self, a) => parents.TryGetValue(self, out var p) ? p : null);
		}
	}
}
