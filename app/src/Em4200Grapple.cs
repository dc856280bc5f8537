/*
 * Runs Em4200's mount grapple on the player. Tag handlers registered in doAwake read Em4200Status
 * and two timers and set FSM bools that choose how the mount ends. clearVariables resets those
 * bools, ends fire and acid slips and records which limbs are already lost, so that only limbs
 * lost during the grab count. startProcess saves the current scale and applies the grapple scale.
 * A MoldedTrack trigger later blends the scale back, and endProcess restores it outright.
 * Finishing the kill motion requests game over.
 */
namespace app
{
	using app.AI;
	using app.Collision;
	using app.SequenceTrackObject;
	using System;
	using System.Collections.Generic;
	using via;
	using via.attribute;
	using via.motion;
	using via.navigation;

	[MenuCategory("Behavior/Enemy/Em4200/")]
	public class Em4200Grapple : EnemyGrappleBase
	{
		/// <summary>
		/// Seconds spent in MountLoop over the whole grab; only clearVariables zeroes it, and
		/// MountMain compares it with timeLimitMountGrapple.
		/// </summary>
		private float timeLimitTimer;
		/// <summary>
		/// Seconds spent in the current MountLoop; zeroed on each loop enter and compared with
		/// intervalLoopMountGrapple.
		/// </summary>
		private float loopIntervalTimer;
		/// <summary>
		/// Lost-limb flags captured in clearVariables; MountMain compares them with the live status
		/// so that only arms or legs lost after the grab began choose a blown-away ending.
		/// </summary>
		private bool isOldLostHead;
		private bool isOldLostLeftArm;
		private bool isOldLostRightArm;
		private bool isOldLostLeftLeg;
		private bool isOldLostRightLeg;
		private Em4200ActionController myActionController;
		private Em4200Think myThink;
		private Em4200Status myStatus;
		/// <summary>
		/// Query object passed to the sequence controller on each update; its
		/// IsTriggeredSetToDefaultScale flag starts the scale blend.
		/// </summary>
		private MoldedTrack MoldedTrack = new MoldedTrack();
		[DataMember]
		[DescriptionAttribute("組技専用のスケールサイズ")]
		private vec3 scaleForGrapple = vec3.One;
		/// <summary>
		/// Scale saved in startProcess; it is the blend's target and is restored in endProcess.
		/// </summary>
		private vec3 defaultScale = vec3.One;
		/// <summary>
		/// Blend factor from 0 to 1, rising by three times the elapsed seconds per update. At 60
		/// fps that is 0.05 per frame, so it reaches 1 after 20 frames, about a third of a second.
		/// </summary>
		private float interpTimeForScale;
		private bool isInterpScale;

		protected override void doAwake()
		{
			base.doAwake();
			// Registers one tag handler per mount phase; each handler below adds its tag hashes
			// and its Enter, Run or Exit callbacks to the param it receives.
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountHit) });
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountMain) });
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountLoop) });
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountLoopInterval) });
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountDead) });
			this.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] { new Action<MotionDelegate.AddTagHandlerParam>(this.processMountKill) });
		}

		protected override Type getTargetBhvType()
		{
			return typeof(PlayerGrappleEm4200);
		}

		public override void clearVariables(MotionManager MotionManager)
		{
			base.clearVariables(MotionManager);
			this.MovementController.RootTransScale = 1f;
			if (MotionManager != null)
			{
				// Every mount bool in Units is reset, once as an FSM variable and once as a motion
				// variable, so that no ending flag from an earlier grab carries over.
				Hash.Fsm.Units.ForEach(delegate(uint hash) {
					MotionManager.resetMotionFsmVariable(hash, 0, false);
				});
				Hash.Fsm.Units.ForEach(delegate(uint hash) {
					MotionManager.resetMotionVariable(hash);
				});
			}
			// Components are looked up here, and the Run callbacks below use myActionController,
			// myThink and myStatus from this point on.
			this.myActionController = base.GameObject.getComponent<Em4200ActionController>();
			if (this.myActionController != null)
			{
				// Any fire or acid slip is force-ended before the grab.
				this.myActionController.doForceSlipEnd(EnemySlipParameter.Type.Fire);
				this.myActionController.doForceSlipEnd(EnemySlipParameter.Type.Acid);
			}
			this.myThink = base.GameObject.getComponent<Em4200Think>();
			this.timeLimitTimer = 0f;
			this.loopIntervalTimer = 0f;
			this.interpTimeForScale = 0f;
			this.isInterpScale = false;
			// If the status is not an Em4200Status, myStatus is null and the lost-limb flags keep
			// whatever values they held before.
			this.myStatus = base.CharaStatus as Em4200Status;
			if (this.myStatus != null)
			{
				this.isOldLostHead = this.myStatus.isLostHead;
				this.isOldLostLeftArm = this.myStatus.isLostLeftArm;
				this.isOldLostRightArm = this.myStatus.isLostRightArm;
				this.isOldLostLeftLeg = this.myStatus.isLostLeftLeg;
				this.isOldLostRightLeg = this.myStatus.isLostRightLeg;
			}
		}

		protected override void startProcess()
		{
			base.startProcess();
			Motion component = base.GameObject.getComponent<Motion>();
			if (component != null)
			{
				component.setMotionSpeed(1f);
			}
			// The pre-grab scale has to be saved before the grapple scale overwrites it, because
			// both the blend and endProcess restore from it.
			this.defaultScale = base.GameObject.Transform.LocalScale;
			base.GameObject.Transform.LocalScale = this.scaleForGrapple;
		}

		protected override void updateProcess()
		{
			base.updateProcess();
			// Asks for the highest-weight MoldedTrack on player 0; once that track reports
			// IsTriggeredSetToDefaultScale, the scale blend starts and keeps running on later
			// frames.
			if ((this.MoldedTrack != null) && (this.SequenceController != null))
			{
				SequenceController sequenceController = this.SequenceController;
				int playerID = 0;
				MoldedTrack track = this.MoldedTrack;
				sequenceController.doSomethingFromHighestWeightTrackObj<MoldedTrack>(playerID, track, delegate (MoldedTrack obj)
				{
					if (obj.IsTriggeredSetToDefaultScale)
					{
						this.isInterpScale = true;
					}
				});
			}
			if (this.isInterpScale)
			{
				this.interpTimeForScale += Application.ElapsedSecond * 3f;
				if (this.interpTimeForScale >= 1f)
				{
					this.interpTimeForScale = 1f;
					this.isInterpScale = false;
				}
				// Each frame lerps from the current scale rather than the grapple scale, so the
				// scale closes in faster as the factor grows and lands exactly on defaultScale
				// when the factor reaches 1.
				base.GameObject.Transform.LocalScale = vector.lerp(base.GameObject.Transform.LocalScale, this.defaultScale, this.interpTimeForScale);
			}
			// While auto-constraint is off, movement adjustment is turned back on every update;
			// MountHit turns auto-constraint on and endProcess turns it off.
			if (!this.isAutoConst && !this.MovementController.IsAdjust)
			{
				this.MovementController.IsAdjust = true;
			}
		}

		protected override void endProcess()
		{
			base.endProcess();
			// Clears the constraint flag and the position lerp, and snaps the scale back even if
			// the blend never finished.
			this.isAutoConst = false;
			this.PosLerp.clear();
			base.GameObject.Transform.LocalScale = this.defaultScale;
		}

		public void processMountHit(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.MountHit);
			// Entering MountHit turns auto-constraint on and clears all seven ending flags, so
			// MountMain starts without an ending already chosen.
			param.Enter = arg =>
			{
				this.isAutoConst = true;
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountKill, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAway, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAwayPL, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAwayCrawl, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountDead, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountKickout, false, 0);
				this.setBoolToJackFsmBoth(Hash.Fsm.isMountHeadShot, false, 0);
			};
		}

		public void processMountLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.MountLoop);
			param.Enter = arg => { this.loopIntervalTimer = 0f; };
			param.Run = arg =>
			{
				// Both timers grow only here. Once the loop timer reaches
				// intervalLoopMountGrapple, isMountLoopEnd is set on every frame until Exit clears
				// it; with an interval of 2 s at 60 fps, it is first set on about the 120th frame.
				this.timeLimitTimer += Application.ElapsedSecond;
				this.loopIntervalTimer += Application.ElapsedSecond;
				if (this.loopIntervalTimer >= this.myThink.battleDirective.grapple.intervalLoopMountGrapple)
				{
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountLoopEnd, true, 0);
				}
			};
			param.Exit = arg => { this.setBoolToJackFsmBoth(Hash.Fsm.isMountLoopEnd, false, 0); };
		}

		public void processMountLoopInterval(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.MountLoopInterval);
			param.Enter = arg =>
			{
				// Inverts isMountLeftSide on each interval enter, so successive loops alternate
				// sides. If the value cannot be read, the side stays as it is.
				bool? nullable = this.getBoolFromJackFsm(Hash.Fsm.isMountLeftSide, 0);
				if (nullable.HasValue)
				{
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountLeftSide, !nullable.Value, 0);
				}
			};
		}

		public void processMountMain(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.MountMain);
			param.Run = arg =>
			{
				var component = this.TargetObj.getComponent<PlayerStatus>();
				// Endings are checked in a fixed priority, and one is chosen per frame: lost head,
				// death, pull-ahead, a limb newly lost since the grab began, the time limit, then
				// the player's death.
				if ((this.myStatus != null) && this.myStatus.isLostHead)
				{
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountHeadShot, true, 0);
				}
				else if (this.myStatus.IsDead)
				{
					this.myActionController.successGrappleDead();
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountDead, true, 0);
				}
				else if ((this.myStatus != null) && this.myStatus.isPullAhead)
				{
					// A missing leg chooses the crawl variant and otherwise the normal blown-away.
					// The player is given isMountBlownAwayPL through the target-only setter.
					if (this.myStatus.isLostLeftLeg || this.myStatus.isLostRightLeg)
					{
						this.setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAwayCrawl, true, 0);
					}
					else
					{
						this.setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAway, true, 0);
					}
					this.setBoolToJackFsmTargetOnly(Hash.Fsm.isMountBlownAwayPL, true, 0);
				}
				else if ((this.myStatus != null) && (((this.myStatus.isLostLeftArm && !this.isOldLostLeftArm) || (this.myStatus.isLostRightArm && !this.isOldLostRightArm)) || ((this.myStatus.isLostLeftLeg && !this.isOldLostLeftLeg) || (this.myStatus.isLostRightLeg && !this.isOldLostRightLeg))))
				{
					if (this.myStatus.isLostLeftLeg || this.myStatus.isLostRightLeg)
					{
						this.setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAwayCrawl, true, 0);
					}
					else
					{
						this.setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAway, true, 0);
					}
					this.setBoolToJackFsmTargetOnly(Hash.Fsm.isMountBlownAwayPL, true, 0);
				}
				else if (this.timeLimitTimer >= this.myThink.battleDirective.grapple.timeLimitMountGrapple)
				{
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountKickout, true, 0);
				}
				else if (component.IsDead)
				{
					this.setBoolToJackFsmBoth(Hash.Fsm.isMountKill, true, 0);
				}
			};
		}

		public void processMountDead(MotionDelegate.AddTagHandlerParam param)
		{
			// Serves both the head-shot and the blown-away-dead tags; on each frame, an explosion
			// flagged by the battle condition sets off the explosion.
			param.Hashes.Add(Hash.Tag.MountHeadShot);
			param.Hashes.Add(Hash.Tag.MountBlownAwayDead);
			param.Run = arg =>
			{
				if (this.myActionController.battleCondition.isTriggeredExplosion)
				{
					this.myActionController.explosion();
				}
			};
		}

		public void processMountKill(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.MountKill);
			param.Run = arg =>
			{
				// Requests game over on each Run frame in which the motion on the reporting layer
				// has ended.
				if (this.MotionManager.isMotionEnd(arg.LayerIndex))
				{
					this.requestGameOver();
				}
			};
		}

		/// <summary>
		/// Tag hashes name the motion tags that the handlers attach to; Fsm hashes name the bool
		/// variables written through the setBoolToJack helpers.
		/// </summary>
		public class Hash : GrappleBase.Hash
		{
			public class Tag : GrappleBase.Hash.Tag
			{
				public static readonly uint MountHit = MotionDelegate.makeHash("MountHit");
				public static readonly uint MountLoop = MotionDelegate.makeHash("MountLoop");
				public static readonly uint MountLoopInterval = MotionDelegate.makeHash("MountLoopInterval");
				public static readonly uint MountMain = MotionDelegate.makeHash("MountMain");
				public static readonly uint MountStandup = MotionDelegate.makeHash("MountStandup");
				public static readonly uint MountKill = MotionDelegate.makeHash("MountKill");
				public static readonly uint MountBlownAway = MotionDelegate.makeHash("MountBlownAway");
				public static readonly uint MountBlownAwayPL = MotionDelegate.makeHash("MountBlownAwayPL");
				public static readonly uint MountBlownAwayCrawl = MotionDelegate.makeHash("MountBlownAwayCrawl");
				public static readonly uint MountBlownAwayDead = MotionDelegate.makeHash("MountBlownAwayDead");
				public static readonly uint MountHeadShot = MotionDelegate.makeHash("MountHeadShot");
				public static readonly uint MountKickout = MotionDelegate.makeHash("MountKickout");
				public static readonly uint MountBombCounter = MotionDelegate.makeHash("MountBombCounter");
			}

			public class Fsm : GrappleBase.Hash.Fsm
			{
				/// <summary>
				/// Invalid is -1, and Kill through BombSet take 0 to 4 in declaration order.
				/// </summary>
				public enum MountFinishType
				{
					Kill,
					BlownAway,
					HeadShot,
					KickOut,
					BombSet,
					Invalid = -1
				}

				public static readonly uint isMountHeadShot = MotionDelegate.makeHash("isMountHeadShot");
				public static readonly uint isMountBlownAway = MotionDelegate.makeHash("isMountBlownAway");
				public static readonly uint isMountBlownAwayPL = MotionDelegate.makeHash("isMountBlownAwayPL");
				public static readonly uint isMountBlownAwayCrawl = MotionDelegate.makeHash("isMountBlownAwayCrawl");
				public static readonly uint isMountDead = MotionDelegate.makeHash("isMountDead");
				public static readonly uint isMountKill = MotionDelegate.makeHash("isMountKill");
				public static readonly uint isMountKickout = MotionDelegate.makeHash("isMountKickout");
				public static readonly uint isMountLoopEnd = MotionDelegate.makeHash("isMountLoopEnd");
				public static readonly uint isMountLeftSide = MotionDelegate.makeHash("isMountLeftSide");
				public static readonly uint isMountBombCounter = MotionDelegate.makeHash("isMountBombCounter");
				/// <summary>
				/// The ten bools that clearVariables resets; a new mount flag must be added here to
				/// be cleared between grabs.
				/// </summary>
				public static readonly List<uint> Units = new List<uint> { isMountHeadShot, isMountBlownAway, isMountBlownAwayPL, isMountBlownAwayCrawl, isMountDead, isMountKill, isMountKickout, isMountLoopEnd, isMountLeftSide, isMountBombCounter };
			}
		}
	}
}
