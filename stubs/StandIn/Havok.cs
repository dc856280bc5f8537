// Engine stand-in for via.havok's rigid bodies, moved as one body a via.havok.RigidBody (its BodyNum is
// engine data: a scene file gives it, 1 when not given; each body's mass 1). A modifier set up on a
// rigid body (setupRigidBody) applies its settings when requested, to the body as one (of its target
// ids only their count is kept): a BodyTypeModifier makes the body dynamic or not, a BodyVelocityModifier
// sets its linear velocity (given at a point too; the body turns not), a BodyImpulseModifier adds its
// impulse over its mass (at a point too), a LayerModifier sets its layer (0 until one does), an
// ActivationModifier takes it out of the world or back. Each frame (Physics.cs) a dynamic body whose
// physics is active falls with gravity (9.8 m/s²) and moves its object by its velocity, landing on the
// colliders of other objects under its object's position. via.havok.System.castRay casts the query's
// ray against the shapes of the rigid bodies' objects (their Colliders, Physics.cs) whose layer the
// query's layer bits name: the nearest hit, or all hits nearest first (AllHits), each with the body's
// component and body index 0; via.havok.System.castShape sweeps its sphere so along its segment (a hit
// where a collider comes within the radius, at the segment's point nearest it).
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.havok;

namespace StandIn
{
	static class Havok
	{
		sealed class Body { public bool Dynamic, Out; public vec3 Velocity; public int Layer; }

		const string PB = "via.havok.PhysicsBase::";
		static readonly Dictionary<object, Body> bodies = new Dictionary<object, Body>(ReferenceEqualityComparer.Instance);

		static Body Of(object rigid)
		{
			lock (bodies)
			{
				if (!bodies.TryGetValue(rigid, out var body))
					bodies[rigid] = body = new Body();
				return body;
			}
		}

		static object Target(object modifier) { return Dispatcher.Get<object>(modifier, "via.havok.PhysicsModifier::Target", null); }

		static void Request(object modifier)
		{
			if (Target(modifier) is not RigidBody rigid)
				return;
			var body = Of(rigid);
			const string v = "via.havok.BodyVelocityModifier::Linear", i = "via.havok.BodyImpulseModifier::Linear";
			switch (modifier)
			{
				case BodyTypeModifier type:
					body.Dynamic = type.getBodyType() == BodyTypeModifier.BodyType.Type_Dynamic;
					break;
				case BodyVelocityModifier when Dispatcher.Kept(modifier, v, out object velocity):
					body.Velocity = (vec3)velocity;
					break;
				case BodyImpulseModifier when Dispatcher.Kept(modifier, i, out object impulse):
					body.Velocity += (vec3)impulse * (1f / Dispatcher.Get(rigid, PB + "Mass", 1f));
					break;
				case LayerModifier layer:
					body.Layer = layer.LayerId;
					break;
				case ActivationModifier activation:
					body.Out = !activation.Activate;
					break;
			}
		}

		/// <summary>Moves the dynamic bodies of running objects by a frame.</summary>
		internal static void Frame()
		{
			List<KeyValuePair<object, Body>> all;
			lock (bodies)
				all = bodies.ToList();
			foreach (var (rigid, body) in all)
			{
				var go = ((Component)rigid).GameObject;
				if (!body.Dynamic || body.Out || !Dispatcher.Get(rigid, PB + "PhysicsActive", false) || go == null || World.Running(go).Length == 0)
					continue;
				body.Velocity += new vec3(0, -9.8f * Clock.Step, 0);
				vec3 at = go.Transform.Position, step = body.Velocity * Clock.Step;
				// falling, it lands on the collider of another object under its position
				float down = body.Velocity.y < 0 ? Physics.Below(go, at + new vec3(0, Physics.Skin, 0)) - Physics.Skin : -1;
				if (body.Velocity.y < 0 && down > -Physics.Skin && down <= -step.y)
				{
					step.y = -Math.Max(down, 0);
					body.Velocity = new vec3(body.Velocity.x, 0, body.Velocity.z);
				}
				go.Transform.Position = at + step;
			}
		}

		static readonly System.Reflection.BindingFlags Own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Own).GetValue(o); }

		static ContactPoint Contact(vec3 at, float distance, vec3 normal, RigidBody rigid)
		{
			object cp = new ContactPoint();
			cp.GetType().GetField("mPosition", Own).SetValue(cp, new vec4(at.x, at.y, at.z, distance));
			cp.GetType().GetField("mNormal", Own).SetValue(cp, normal);
			cp.GetType().GetField("mColliderPtr", Own).SetValue(cp, rigid);
			return (ContactPoint)cp;
		}

		static CastRayResult Cast(CastRayQuery query)
		{
			object q = query;
			var origin = Field<Float3>(q, "origin");
			vec3 from = new vec3(origin.x, origin.y, origin.z), dir = Field<vec3>(q, "direction");
			float reach = Field<float>(q, "distance");
			if (Field<uint>(q, "type") == 2)
			{
				dir = Field<vec3>(q, "endPoint") - from;
				reach = Geometry.Length(dir);
			}
			dir = Geometry.Normal(dir);
			var options = Field<CastRayQuery.Options>(q, "options");
			// the ray meets the body's surface up to its end (a thousandth of a metre beyond, for rounding)
			var hits = Met(Field<uint>(q, "layer"), (options & CastRayQuery.Options.AllHits) != 0, (go, rigid) =>
			{
				float t = Physics.Along(go, from, dir, (options & CastRayQuery.Options.EnableInsideHits) != 0, out vec3 normal);
				return t >= 0 && t <= reach + 1e-3f ? Contact(from + dir * t, t, normal, rigid) : null;
			});
			var result = new CastRayResult();
			Dispatcher.Keep(result, "via.havok.CastRayResult::Hits", hits);
			return result;
		}

		/// <summary>The contacts of the bodies of running objects on the asked layers (nearest first; the nearest alone unless all are asked).</summary>
		static ContactPoint[] Met(uint layers, bool all, Func<GameObject, RigidBody, ContactPoint?> meet)
		{
			var hits = new List<ContactPoint>();
			foreach (var go in World.Objects)
				if (World.Running(go).Length > 0)
					foreach (var rigid in go.findComponents<RigidBody>())
					{
						Body body;
						lock (bodies)
							body = bodies.TryGetValue(rigid, out var b) ? b : new Body();
						if (!body.Out && ((layers >> body.Layer) & 1) != 0 && meet(go, rigid) is ContactPoint hit)
							hits.Add(hit);
					}
			hits.Sort((a, b) => a.Distance.CompareTo(b.Distance));
			if (!all && hits.Count > 1)
				hits.RemoveRange(1, hits.Count - 1);
			return hits.ToArray();
		}

		/// <summary>via.havok.System.castShape: the query's sphere (a capsule or segment by its radius) swept from its origin to its end
		/// meets the bodies whose colliders come within its radius of the sweep, each at the sweep's point nearest it.</summary>
		static CastShapeResult Sweep(CastShapeQuery query)
		{
			object q = query;
			var origin = Field<Float3>(q, "origin");
			vec3 from = new vec3(origin.x, origin.y, origin.z);
			vec3 to = Field<uint>(q, "type") == 2 ? Field<vec3>(q, "endPoint") : from + Geometry.Normal(Field<vec3>(q, "direction")) * Field<float>(q, "distance");
			uint shape = Field<uint>(q, "shapeType");
			float r = shape == 0 ? Field<vec4>(q, "parameter1").w : shape == 1 ? Field<vec4>(q, "parameter3").x : 0;
			var options = Field<CastShapeQuery.Options>(q, "options");
			var hits = Met(Field<uint>(q, "layer"), (options & CastShapeQuery.Options.AllHits) != 0, (go, rigid) =>
				Physics.Touches(go, from, to, r, out vec3 at) ? Contact(at, Geometry.Length(at - from), Geometry.Normal(from - to), rigid) : null);
			var result = new CastShapeResult();
			Dispatcher.Keep(result, "via.havok.CastShapeResult::Hits", hits);
			return result;
		}

		internal static void Register()
		{
			const string pbm = "via.havok.PhysicsBodyModifier::";
			Dispatcher.On(pbm + "getTargetIdCount", (self, a) => Dispatcher.Get(self, pbm + "TargetIdCount", 0u));
			Dispatcher.On(pbm + "setTargetIdCount", (self, a) => { Dispatcher.Keep(self, pbm + "TargetIdCount", (uint)a[0]); return null; });
			Dispatcher.On("via.havok.System::castRay", (self, a) => Cast((CastRayQuery)a[0]));
			Dispatcher.On("via.havok.System::castShape", (self, a) => Sweep((CastShapeQuery)a[0]));
			foreach (string rr in new[] { "via.havok.CastRayResult::", "via.havok.CastShapeResult::" })
			{
				Dispatcher.On(rr + "get_NumContactPoint", (self, a) => (uint)Dispatcher.Get(self, rr + "Hits", new ContactPoint[0]).Length);
				Dispatcher.On(rr + "getContactPoint", (self, a) => Dispatcher.Get(self, rr + "Hits", new ContactPoint[0])[(int)(uint)a[0]]);
			}
			Dispatcher.On("via.havok.PhysicsBodyModifier::setupRigidBody", (self, a) => { Dispatcher.Keep(self, "via.havok.PhysicsModifier::Target", a[0]); return a[0] != null; });
			Dispatcher.On("via.havok.PhysicsModifier::setupRigidBody", (self, a) => { Dispatcher.Keep(self, "via.havok.PhysicsModifier::Target", a[0]); return a[0] != null; });
			Dispatcher.On("via.havok.PhysicsModifier::request", (self, a) => { Request(self); return null; });
			Dispatcher.On("via.havok.BodyTypeModifier::setBodyType", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyTypeModifier::Type", a[0]); return null; });
			Dispatcher.On("via.havok.BodyTypeModifier::getBodyType", (self, a) => Dispatcher.Get(self, "via.havok.BodyTypeModifier::Type", BodyTypeModifier.BodyType.Type_Free));
			Dispatcher.On("via.havok.BodyVelocityModifier::setLinearVelocity", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyVelocityModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyVelocityModifier::setVelocity", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyVelocityModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyVelocityModifier::setVelocityAt", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyVelocityModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyImpulseModifier::setImpulseAt", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyImpulseModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyImpulseModifier::setLinearImpulse", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyImpulseModifier::Linear", a[0]); return null; });
			Dispatcher.On(PB + "get_BodyNum", (self, a) => Dispatcher.Get(self, PB + "BodyNum", 1u));
			Dispatcher.On(PB + "getMass", (self, a) => Dispatcher.Get(self, PB + "Mass", 1f));
		}
	}
}
