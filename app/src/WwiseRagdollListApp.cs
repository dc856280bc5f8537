/*
 * Feeds Havok events from the ragdoll into the sound handling of the base WwiseRagdollList. The
 * Havok callbacks only record one sample per kind between updates: the fastest contact, the
 * fastest overlap, and the contact-solve with the lowest friction factor. Separations are queued
 * as body ids, and contact-solves whose other body is static are dropped. update consumes each
 * sample by triggering the body-material params for the matching body and updating velocity or
 * friction values. It then resets physics values for separated bodies, clears the flags and runs
 * the base update last.
 */
using System.Collections.Generic;

using via;
using via.attribute;
using via.behavior;
using via.motion;
using via.havok;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwiseRagdollListApp : WwiseRagdollList, IHavokCollider
	{
		/// <summary>
		/// Looked up in start; until it exists, the contact, solve and overlap handlers record
		/// nothing.
		/// </summary>
		private via.havok.Ragdoll RagdollComponent;

		/// <summary>
		/// Contact* fields hold the fastest contact since the last update, and they are only valid
		/// while Contact is true.
		/// </summary>
		private bool Contact = false;
		private uint ContactBodyId;
		private float ContactMass = 0.0f;
		private float ContactLinearVelocity = 0.0f;
		private float ContactAngleVelocity = 0.0f;
		private via.vec3 ContactPosition = vec3.Zero;
		private via.vec3 ContactCenterOfMass = vec3.Zero;

		private bool ContactSolve = false;
		private uint ContactSolveBodyId;
		private float ContactSolveMass = 0.0f;
		private via.vec3 ContactSolvePosition = vec3.Zero;
		private float ContactSolveFrictionFactor = 0.0f;

		private bool Overlapping = false;
		private uint OverlappingBodyId;
		private float OverlappingMass = 0.0f;
		private float OverlappingLinearVelocity = 0.0f;
		private float OverlappingAngleVelocity = 0.0f;
		private via.vec3 OverlappingPosition = vec3.Zero;
		private via.vec3 OverlappingCenterOfMass = vec3.Zero;

		/// <summary>
		/// Body ids separated since the last update; the same id may appear more than once.
		/// </summary>
		private bool Separate = false;
		private List<uint> SeparateBody = new List<uint>();  

		public WwiseRagdollListApp()
			: base()
		{
		}

		public override void start()
		{
			this.RagdollComponent = this.GameObject.getComponent<Ragdoll>();
			base.start();
		}

		public override void update()
		{
			// Each sample is consumed once and its flag cleared, so a frame with no events
			// triggers nothing.
			if (this.Contact == true)
			{
				foreach (WwiseBodyMaterialParam param in this.BodyMaterial)
				{
					if (param.BodyId == this.ContactBodyId && param.Update)
					{
						param.trigger(this.ContactCenterOfMass, this.ContactPosition);
					}
				}

				// Velocity handling runs for the sample even when no body-material param matched
				// its body.
				this.updateVelocity(this.ContactPosition, this.ContactBodyId, this.ContactMass, this.ContactLinearVelocity, this.ContactAngleVelocity);

				this.Contact = false;
			}

			if (this.ContactSolve == true)
			{
				foreach (WwiseBodyMaterialParam param in this.BodyMaterial)
				{
					// Matches against the friction sample's body and its centre of mass.
					if (param.BodyId == this.ContactSolveBodyId && param.Update)
					{
						param.trigger(this.RagdollComponent.getCenterOfMass(this.ContactSolveBodyId), this.ContactSolvePosition);
					}
				}

				this.updateFriction(this.ContactSolvePosition, this.ContactSolveBodyId, this.ContactSolveMass, this.ContactSolveFrictionFactor);

				this.ContactSolve = false;
			}

			if (this.Overlapping == true)
			{
				foreach (WwiseBodyMaterialParam param in this.BodyMaterial)
				{
					if (param.BodyId == this.OverlappingBodyId && param.Update)
					{
						param.trigger(this.OverlappingCenterOfMass, this.OverlappingPosition);
					}
				}

				this.updateVelocity(this.OverlappingPosition, this.OverlappingBodyId, this.OverlappingMass, this.OverlappingLinearVelocity, this.OverlappingAngleVelocity);

				this.Overlapping = false;
			}

			if (this.Separate == true)
			{
				// Every physics-values entry for each separated body is reset, then the list is
				// emptied for the next frame.
				foreach (uint separateBodyId in this.SeparateBody)
				{
					foreach (WwisePhysicsValues param in this.PhysicsValues)
					{
						if (param.BodyId == separateBodyId)
						{
							param.reset();
						}
					}
				}

				this.Separate = false;

				this.SeparateBody.Clear();
			}

			// The base update runs last, after this frame's samples have been applied.
			base.update();
		}

		public void onUpdateBeforeHavok()
		{
		}

		public void onHavokContact(via.havok.HavokContactEvent contactEvent)
		{
			if (this.RagdollComponent)
			{
				bool update = true;

				// Body index 0 is taken as the ragdoll's own body, and its speed decides which
				// contact is kept. A stored speed of 3.0 beats a new 2.0, while an equal speed
				// replaces the stored sample.
				uint selfBodyId = contactEvent.getBodyID(0);
				float linearVelocity = via.vector.length(this.RagdollComponent.getBodyLinearVelocity(selfBodyId));

				if (this.Contact == true && this.ContactLinearVelocity > linearVelocity)
				{
					update = false;
				}

				if (update == true)
				{
					this.ContactPosition = contactEvent.getposition(0);
					this.ContactBodyId = selfBodyId;
					this.ContactCenterOfMass = this.RagdollComponent.getCenterOfMass(selfBodyId);

					this.ContactMass = this.RagdollComponent.getMass(selfBodyId);
					this.ContactLinearVelocity = linearVelocity;
					this.ContactAngleVelocity = via.vector.length(this.RagdollComponent.getBodyAngularVelocity(selfBodyId));

					this.Contact = true;
				}
			}
		}

		public void onHavokContactSolve(via.havok.HavokContactSolveEvent constactSolveEvent)
		{
			PhysicsBase component = constactSolveEvent.getComponent(1);

			// Returns early when the other body (index 1) is static.
			if (component.isStatic(constactSolveEvent.getBodyID(1)))
			{
				return;
			}

			if (this.RagdollComponent)
			{
				bool update = true;

				// Keeps the lower friction factor: a new factor above the stored one is dropped,
				// and an equal or smaller one replaces it.
				if (this.ContactSolve == true && constactSolveEvent.FrictionFactor > this.ContactSolveFrictionFactor)
				{
					update = false;
				}

				if (update == true)
				{
					uint selfBodyId = constactSolveEvent.getBodyID(0);

					this.ContactSolveBodyId = selfBodyId;
					// Index 0 is used for the position, as for contact and overlap.
					this.ContactSolvePosition = constactSolveEvent.getposition(0);
					this.ContactSolveMass = this.RagdollComponent.getMass(selfBodyId);
					this.ContactSolveFrictionFactor = constactSolveEvent.FrictionFactor;

					this.ContactSolve = true;
				}
			}
		}

		public void onHavokOverlapping(via.havok.HavokOverlappingEvent overlappingEvent)
		{
			if (this.RagdollComponent)
			{
				bool update = true;

				uint selfBodyId = overlappingEvent.getBodyID(0);
				float linearVelocity = via.vector.length(this.RagdollComponent.getBodyLinearVelocity(selfBodyId));

				// Same rule as contact: the faster overlap sample is kept.
				if (this.Overlapping == true && this.OverlappingLinearVelocity > linearVelocity)
				{
					update = false;
				}

				if (update == true)
				{
					this.OverlappingPosition = overlappingEvent.getposition(0);
					this.OverlappingBodyId = selfBodyId;
					this.OverlappingCenterOfMass = this.RagdollComponent.getCenterOfMass(selfBodyId);

					this.OverlappingMass = this.RagdollComponent.getMass(selfBodyId);
					this.OverlappingLinearVelocity = linearVelocity;
					this.OverlappingAngleVelocity = via.vector.length(this.RagdollComponent.getBodyAngularVelocity(selfBodyId));

					this.Overlapping = true;
				}
			}
		}

		public void onHavokSeparate(via.havok.HavokSeparateEvent separateEvent)
		{
			this.SeparateBody.Add(separateEvent.getBodyID(0));
			this.Separate = true;
		}
	};
};
