// Engine stand-in for via.havok's rigid bodies, moved as one body a via.havok.RigidBody (its BodyNum is
// engine data: a scene file gives it, 1 when not given; each body's mass 1). A modifier set up on a
// rigid body (setupRigidBody) applies its settings when requested: a BodyTypeModifier makes the body
// dynamic or not, a BodyVelocityModifier sets its linear velocity, a BodyImpulseModifier adds its
// impulse over its mass. Each frame (Physics.cs) a dynamic body whose physics is active falls with
// gravity (9.8 m/s²) and moves its object by its velocity.
using System.Collections.Generic;
using System.Linq;
using via;
using via.havok;

namespace StandIn
{
	static class Havok
	{
		sealed class Body { public bool Dynamic; public vec3 Velocity; }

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
				if (!body.Dynamic || !Dispatcher.Get(rigid, PB + "PhysicsActive", false) || go == null || World.Running(go).Length == 0)
					continue;
				body.Velocity += new vec3(0, -9.8f * Clock.Step, 0);
				go.Transform.Position = go.Transform.Position + body.Velocity * Clock.Step;
			}
		}

		internal static void Register()
		{
			Dispatcher.On("via.havok.PhysicsBodyModifier::setupRigidBody", (self, a) => { Dispatcher.Keep(self, "via.havok.PhysicsModifier::Target", a[0]); return a[0] != null; });
			Dispatcher.On("via.havok.PhysicsModifier::setupRigidBody", (self, a) => { Dispatcher.Keep(self, "via.havok.PhysicsModifier::Target", a[0]); return a[0] != null; });
			Dispatcher.On("via.havok.PhysicsModifier::request", (self, a) => { Request(self); return null; });
			Dispatcher.On("via.havok.BodyTypeModifier::setBodyType", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyTypeModifier::Type", a[0]); return null; });
			Dispatcher.On("via.havok.BodyTypeModifier::getBodyType", (self, a) => Dispatcher.Get(self, "via.havok.BodyTypeModifier::Type", BodyTypeModifier.BodyType.Type_Free));
			Dispatcher.On("via.havok.BodyVelocityModifier::setLinearVelocity", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyVelocityModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyVelocityModifier::setVelocity", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyVelocityModifier::Linear", a[0]); return null; });
			Dispatcher.On("via.havok.BodyImpulseModifier::setLinearImpulse", (self, a) => { Dispatcher.Keep(self, "via.havok.BodyImpulseModifier::Linear", a[0]); return null; });
			Dispatcher.On(PB + "get_BodyNum", (self, a) => Dispatcher.Get(self, PB + "BodyNum", 1u));
			Dispatcher.On(PB + "getMass", (self, a) => Dispatcher.Get(self, PB + "Mass", 1f));
		}
	}
}
