/*
 * Runs Em4100's side of a grapple, paired with PlayerGrappleEm4100. The enemy takes a grapple-only
 * scale at start and eases back to its saved scale once a molded track triggers it. It snaps back
 * at the end. An AerialThrust motion tag lifts the enemy to the target's height on entry and holds
 * auto-constraint until exit. The motion FSM variables listed in Hash.Fsm.Units are reset on clear
 * and on end.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4100/")]
	public class Em4100Grapple : EnemyGrappleBase
	{
		private SequenceTrackObject.MoldedTrack MoldedTrack = new SequenceTrackObject.MoldedTrack();

		private Em4100ActionController myActionController;

		private Em4100Think myThink;

		/// <summary>
		/// Ease progress from 0 to 1. It rises by 3 per second, so the ease lasts about a third of
		/// a second.
		/// </summary>
		private float interpTimeForScale;

		private bool isInterpScale;

		/// <summary>
		/// Scale before the grapple, saved in startProcess and restored in endProcess.
		/// </summary>
		private vec3 defaultScale = vec3.One;

		[DataMember]
		[Description("組技専用のスケールサイズ")]
		private vec3 scaleForGrapple = vec3.One;

		protected override void doAwake()
		{
			base.doAwake();
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[]
			{
				new Action<MotionDelegate.AddTagHandlerParam>(this.processAerialThrust)
			});
		}

		protected override Type getTargetBhvType()
		{
			return typeof(PlayerGrappleEm4100);
		}

		/// <summary>
		/// Resets root-motion scale and the listed FSM variables and force-ends fire and acid
		/// slips. It then resets the scale ease, fetching the action controller and think again on
		/// every call.
		/// </summary>
		public override void clearVariables(MotionManager MotionManager)
		{
			base.clearVariables(MotionManager);
			this.MovementController.RootTransScale = 1f;
			if (MotionManager != null)
			{
				Em4100Grapple.Hash.Fsm.Units.ForEach(hash => MotionManager.resetMotionFsmVariable(hash, 0u, false));
				Em4100Grapple.Hash.Fsm.Units.ForEach(hash => MotionManager.resetMotionVariable(hash));
			}
			this.myActionController = base.GameObject.getComponent<Em4100ActionController>();
			if (this.myActionController != null)
			{
				this.myActionController.doForceSlipEnd(EnemySlipParameter.Type.Fire);
				this.myActionController.doForceSlipEnd(EnemySlipParameter.Type.Acid);
			}
			this.myThink = base.GameObject.getComponent<Em4100Think>();
			this.interpTimeForScale = 0f;
			this.isInterpScale = false;
		}

		/// <summary>
		/// Saves the current scale before applying scaleForGrapple. A second call before endProcess
		/// would save the grapple scale instead.
		/// </summary>
		protected override void startProcess()
		{
			base.startProcess();
			this.defaultScale = base.GameObject.Transform.LocalScale;
			base.GameObject.Transform.LocalScale = this.scaleForGrapple;
		}

		protected override void updateProcess()
		{
			base.updateProcess();
			if (this.MoldedTrack != null && this.SequenceController != null)
			{
				this.SequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.MoldedTrack>(0, this.MoldedTrack, track =>
				{
					if (track.IsTriggeredSetToDefaultScale)
					{
						this.isInterpScale = true;
					}
				});
			}
			// The lerp starts from the current scale with a growing factor, so the approach speeds
			// up. At 60 fps the factor goes 0.05, 0.1 and so on, reaching the saved scale exactly
			// on the 20th frame.
			if (this.isInterpScale)
			{
				this.interpTimeForScale += via.Application.ElapsedSecond * 3f;
				if (this.interpTimeForScale >= 1f)
				{
					this.interpTimeForScale = 1f;
					this.isInterpScale = false;
				}
				base.GameObject.Transform.LocalScale = vector.lerp(base.GameObject.Transform.LocalScale, this.defaultScale, this.interpTimeForScale);
			}
			// Movement adjustment is switched back on every update while no AerialThrust holds
			// auto-constraint.
			if (!this.isAutoConst && !this.MovementController.IsAdjust)
			{
				this.MovementController.IsAdjust = true;
			}
		}

		/// <summary>
		/// Clears auto-constraint and position lerp and resets the FSM variables. It snaps the
		/// scale back even if the ease did not finish.
		/// </summary>
		protected override void endProcess()
		{
			base.endProcess();
			this.isAutoConst = false;
			this.PosLerp.clear();
			if (this.MotionManager != null)
			{
				Em4100Grapple.Hash.Fsm.Units.ForEach(hash => this.MotionManager.resetMotionFsmVariable(hash, 0u, false));
				Em4100Grapple.Hash.Fsm.Units.ForEach(hash => this.MotionManager.resetMotionVariable(hash));
			}
			base.GameObject.Transform.LocalScale = this.defaultScale;
		}

		/// <summary>
		/// On entry the enemy is warped to the target's Y, keeping its own X, Z and rotation, so
		/// TargetObj must be set by then.
		/// </summary>
		public void processAerialThrust(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100Grapple.Hash.Tag.AerialThrust);
			param.Enter = new MotionDelegate.CourseHandler(arg =>
			{
				this.MovementController.warp(new vec3(base.GameObject.Transform.Position.x, this.TargetObj.Transform.Position.y, base.GameObject.Transform.Position.z), base.GameObject.Transform.Rotation);
				this.isAutoConst = true;
			});
			param.Exit = new MotionDelegate.CourseHandler(arg =>
			{
				this.isAutoConst = false;
			});
		}

		public class Hash : GrappleBase.Hash
		{
			public class Fsm : GrappleBase.Hash.Fsm
			{
				public static readonly List<uint> Units = new List<uint>();
			}

			public class Tag : GrappleBase.Hash.Tag
			{
				public static readonly uint AerialThrust = MotionDelegate.makeHash("AerialThrust");
			}
		}
	}
}
