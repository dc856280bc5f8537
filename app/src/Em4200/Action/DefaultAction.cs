/*
 * Defines the Em4200 enemy's non-attack and reaction actions: roar, breaths, the opening breath,
 * suspend and resume, warp, anger, the mount grapple, part loss and acid or fire slips. They
 * derive from Em4200.Action.Base and share one shape. request picks a motion tag and starts it
 * with requestEasyAction (or requestGrapple). registerProcess lists the tags the action owns and
 * attaches Enter, Run and sometimes Exit or LateRun handlers. Run polls MotionMgr.isMotionEnd to
 * chain follow-up tags or set isActionEnd. Most requests clear IsAutoActionEnd, so the end comes
 * from Run setting isActionEnd, and the breath classes pair startStrikeMarker in Enter with
 * endStrikeMarker in completed.
 */
using via;
using via.motion;
using app.Command;
using app.AI;
using static app.GrappleBase;

namespace app.Em4200.Action
{
	///////////////////////////////////////////////////////////
	/// 吼え・素通し ///////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class Splash : Em4200.Action.Base
	{
		public override int ID {
			get { return 15; }
		}

		public override int Category => 2;

		public override uint commandID {
			get { return app.Command.Em4200CommandID.Splash; }
		}

		/// <summary>
		/// Clears IsAutoActionEnd so only Run's completed call finishes the action, empties the
		/// damage layer, drops old strike marks, and returns whether the Splash tag could be
		/// requested.
		/// </summary>
		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			// Clearing before the new motion starts keeps a mark left by an earlier action from
			// being read as one made during this action.
			enemyActionController.clearStrikeMarked();
			return requestEasyAction(Em4200ActionTag.Splash);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Splash);

			// Motions whose name contains "em4000_" play at 0.8 speed and all others at 1; a null
			// node leaves the speed as it was.
			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				// The marker started here is stopped in completed, which runs at motion end and
				// again from end(), so an interrupted action also stops it.
				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);

			};

			param.Run = (arg)=>{

				updateHomingToMoveDirection(this.myThink.battleDirective.splash.homingAngle);

				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					completed();
				}
			};
		}

		/// <summary>
		/// Stops the strike marker without setting isActionEnd, since the action is already being
		/// torn down.
		/// </summary>
		public override void end()
		{
			base.end();
			completed(false);
		}

		/// <summary>
		/// isSetActionEnd is true from Run at motion end and false from end(); both paths stop the
		/// strike marker.
		/// </summary>
		private void completed(bool isSetActionEnd = true)
		{
			this.enemyActionController.endStrikeMarker();
			if (isSetActionEnd)
				isActionEnd = true;
		}
	}


	///////////////////////////////////////////////////////////
	/// ブレス /////////////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class Breath : Em4200.Action.Base
	{
		/// <summary>
		/// request casts actionCode.Type to this enum, so the values count from 0 in declaration
		/// order: Vertical 0 up to Simple 3.
		/// </summary>
		public enum Type
		{
			Vertical,
			Horizontal,
			Walk,
			Simple,
		}


		/// <summary>
		/// burstCount counts the extra breath loops already started; burstMaxCount caps it and is
		/// drawn anew on each request.
		/// </summary>
		private int burstCount = 0;
		private int burstMaxCount = 1;
		private Type type;

		public override int ID {
			get { return 16; }
		}

		public override int Category => 2;

		public override uint commandID {
			get { return app.Command.Em4200CommandID.Breath; }
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			enemyActionController.clearStrikeMarked();
			// The raw type number goes into the motion variable unchanged, so the motion graph and
			// the Type enum read the same value.
			MotionMgr.setIntegerToMotionVariable(Em4000MotionHash.iBreathType, actionCode.Type);
			type = (Type)actionCode.Type;
			// Any type other than Horizontal writes false here, so the blackboard reflects only
			// the most recent breath.
			SingletonBehavior<AIWorldBlackBoard>.Instance.moldedCommonBoard.isHorizontalBreathAtLast = (type == Type.Horizontal);
			burstCount = 0;
			// The cap comes from getRandI with 0 and the anger or normal maximum from the battle
			// directive as bounds, so an angry enemy uses the burstMaxForAnger limit.
			burstMaxCount = Util.getRandI(0, myStatus.isAnger
				? myThink.battleDirective.breathSimple.burstMaxForAnger
				: myThink.battleDirective.breathSimple.burstMaxForNormal);

			// Simple breaths start on the BreathSimple tag and the other three types share the
			// Breath tag.
			return requestEasyAction(type == Type.Simple
										 ? Em4200ActionTag.BreathSimple
										 : Em4200ActionTag.Breath
							  ,800f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// The loop tags BreathSimple2 and BreathSimple3 are registered too, so Enter and Run
			// keep running while the breath cycles through them.
			param.Hashes.Add(Em4200ActionTag.Breath);
			param.Hashes.Add(Em4200ActionTag.BreathSimple);
			param.Hashes.Add(Em4200ActionTag.BreathSimple2);
			param.Hashes.Add(Em4200ActionTag.BreathSimple3);

			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// Homing uses the crawl angle once a leg is lost, otherwise the normal breath
				// angle.
				updateHoming(myStatus.isLostLeg
					? myThink.battleDirective.breathSimple.homingAngleForCrawl
					: myThink.battleDirective.breathSimple.homingAngle);

				// A burst triggered while nothing is strike-marked requests the next tag in the
				// cycle Simple, Simple2, Simple3, Simple. With burstMaxCount 2, BreathSimple moves
				// to Simple2 (count 1), then Simple3 (count 2), and then stops looping. Under the
				// Breath tag no branch matches, but burstCount still rises.
				if(!myActionController.isStrikeMarked() && myActionController.battleCondition.isTriggeredBurst && burstCount < burstMaxCount) {

					//ダメージでブレスが終了してしまわないように一度抜ける
					if (arg.TagHash == Em4200ActionTag.BreathSimple) {
						requestEasyAction(Em4200ActionTag.BreathSimple2);
					}
					else if (arg.TagHash == Em4200ActionTag.BreathSimple2) {
						requestEasyAction(Em4200ActionTag.BreathSimple3);
					}
					else if (arg.TagHash == Em4200ActionTag.BreathSimple3) {
						requestEasyAction(Em4200ActionTag.BreathSimple);
					}
					burstCount++;
				}

				// Reaching the end of whichever breath tag is current finishes the action and
				// stops the marker.
				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					completed();
				}
			};
		}

		public override void end()
		{
			base.end();
			completed(false);
		}

		private void completed(bool isSetActionEnd = true)
		{
			this.enemyActionController.endStrikeMarker();
			if (isSetActionEnd)
				isActionEnd = true;
		}
	}


	///////////////////////////////////////////////////////////
	/// 怯みブレス /////////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class BreathForce : Em4200.Action.Base
	{
		public override int ID {
			get { return 18; }
		}

		public override int Category => 2;

		/// <summary>
		/// Returns false, so this breath reports that it cannot be force-cancelled.
		/// </summary>
		protected override bool isForceCancelable() => false;


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			enemyActionController.clearStrikeMarked();
			MotionMgr.setIntegerToMotionVariable(Em4000MotionHash.iBreathType, 0);	//通常状態のブレスはSimpleのみ

			return requestEasyAction(Em4200ActionTag.BreathForce);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.BreathForce);
			param.Hashes.Add(Em4200ActionTag.BreathForceAfter);
			param.Hashes.Add(Em4200ActionTag.BreathForceAfterWait);

			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// Homing uses a fixed 800 here rather than a directive value.
				updateHoming(800f);

				// Sequence: BreathForce ends, iBreathType becomes 1 and BreathForceAfter plays.
				// When that ends, BreathForceAfterWait plays if a target exists and is not taking
				// damage. The action completes after the wait, or at once when the target is null
				// or damaged.
				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					if (arg.TagHash == Em4200ActionTag.BreathForce) {
						MotionMgr.setIntegerToMotionVariable(Em4000MotionHash.iBreathType, 1);
						requestEasyAction(Em4200ActionTag.BreathForceAfter);

					} else {
						// The tag check keeps BreathForceAfterWait from requesting itself again
						// when it ends.
						if (myThink.targetStatus != null && !myThink.targetStatus.IsDamage && !(arg.TagHash == Em4200ActionTag.BreathForceAfterWait)) {
							requestEasyAction(Em4200ActionTag.BreathForceAfterWait);
						} else {
							completed(true);
						}
					}
				}
			};
		}

		public override void end()
		{
			base.end();
			completed(false);
		}

		private void completed(bool isSetActionEnd = true)
		{
			this.enemyActionController.endStrikeMarker();
			if (isSetActionEnd)
				isActionEnd = true;
		}
	}


	///////////////////////////////////////////////////////////
	/// 最初のブレス ///////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class BreathFirst : Em4200.Action.Base
	{
		/// <summary>
		/// latestPosition holds the previous frame's position; totalLength sums forward movement
		/// during LeaveElevator.
		/// </summary>
		private vec3 latestPosition = new vec3();
		private float totalLength = 0f;


		public override int ID
		{
			get { return 17; }
		}

		public override int Category => 2;


		/// <summary>
		/// Refuses any next action that is not an EnemyCommandActionBase. A Category 3 action is
		/// allowed whenever IsCancelToDamage holds, and any other action has to wait for
		/// isActionEnd.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			var command = enemyActionController.findCommandAction(next.No);
			var action = command as EnemyCommandActionBase;

			if (action == null) {
				return false;
			}

			bool result = isActionEnd;

			if (action.Category == 3) {
				result = myStatus.IsCancelToDamage;
			}

			return result;
		}


		public override bool request(ActionCode actionCode)
		{
			// totalLength restarts at zero per request; latestPosition is set later, when
			// LeaveElevator is requested.
			totalLength = 0f;
			IsAutoActionEnd = false;

			return requestEasyAction(Em4200ActionTag.BreathFirst);
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.BreathFirst);
			param.Hashes.Add(Em4200ActionTag.LeaveElevator);

			param.Enter = (arg)=>{

				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);

			};

			param.Run = (arg)=>{

				// When BreathFirst finishes, LeaveElevator starts and the current position becomes
				// the baseline for measuring movement.
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					if (arg.TagHash == Em4200ActionTag.BreathFirst)
					{
						requestEasyAction(Em4200ActionTag.LeaveElevator);
						latestPosition = enemyActionController.GameObject.Transform.Position;
					}
				}

				//前に進んでいるかどうか
				if (arg.TagHash == Em4200ActionTag.LeaveElevator) {

					// Only the component along the object's AxisZ counts: forward movement adds,
					// backward movement subtracts, and sideways movement adds nothing.
					vec3 moving = enemyActionController.GameObject.Transform.Position - latestPosition;
					float movingValue = vector.dot(moving, enemyActionController.GameObject.Transform.AxisZ);
					totalLength += movingValue;

					latestPosition = enemyActionController.GameObject.Transform.Position;
				}

				// This check runs on every Run regardless of tag, so a leaveElevatorDistance of
				// zero or less ends the action on the first frame.
				if (totalLength >= myThink.battleDirective.basic.leaveElevatorDistance) {
					completed();
				}
			};
		}

		public override void end()
		{
			base.end();
			completed(false);
		}

		private void completed(bool isSetActionEnd = true)
		{
			this.enemyActionController.endStrikeMarker();
			if (isSetActionEnd)
				isActionEnd = true;
		}
	}


	///////////////////////////////////////////////////////////
	/// サスペンド /////////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class Suspend : Em4200.Action.Base
	{
		/// <summary>
		/// Compared against option, which holds actionCode.Type as a plain int: None 0, WithSelfDie
		/// 1, Hide 2.
		/// </summary>
		public enum Option
		{
			None,
			WithSelfDie,
			Hide,
		}


		private int option;

		public override int ID
		{
			get { return 21; }
		}

		public override int Category => 0;


		/// <summary>
		/// Returns false for every next action, so this check never lets another action follow a
		/// suspend.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			option = actionCode.Type;
			return requestEasyAction(Em4200ActionTag.SuspendToFloor);
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.SuspendToFloor);

			param.Enter = (arg)=>{
				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					// Both speeds are scaled by suspendAnimationSpeedRate; a rate of 0.5 gives 0.4
					// for "em4000_" motions and 0.5 for others.
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ?
							0.8f * myActionController.battleCondition.suspendAnimationSpeedRate : 
							1f * myActionController.battleCondition.suspendAnimationSpeedRate);
				}

				// suspendStatus reads RequestedAction while the motion plays and Completed after a
				// non-dying finish.
				myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.RequestedAction;
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {

					// Without WithSelfDie the target point is cleared, the status becomes
					// Completed, Hide also flags isSelfSuspended, and the action ends. WithSelfDie
					// instead calls finishDead and leaves isActionEnd and the status unchanged.
					if (option != (int)Option.WithSelfDie) {
						myActionController.battleCondition.targetPoint = null;
						myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.Completed;
						if (option == (int)Option.Hide) {
							myActionController.battleCondition.isSelfSuspended = true;
						}
						isActionEnd = true;
					} else {
						myActionController.finishDead(true, true);
					}

					// Undoes the rate-scaled speed from Enter in both branches.
					motion.setMotionSpeed(1f);
				}
			};
		}

	}


	///////////////////////////////////////////////////////////
	/// 復帰 ///////////////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class Resume : Em4200.Action.Base
	{
		public override int ID
		{
			get { return 22; }
		}

		public override int Category => 0;


		/// <summary>
		/// Resets the speed Enter scaled by resumeAnimationSpeedRate, and marks the action ended.
		/// </summary>
		private void completed()
		{
			isActionEnd = true;
			motion.setMotionSpeed(1f);
		}


		/// <summary>
		/// The next action is allowed only after completed has run.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd;
		}


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4200ActionTag.ResumeFromFloor);
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.ResumeFromFloor);

			param.Enter = (arg)=>{
				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					// Same scaling as Suspend, but with resumeAnimationSpeedRate.
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 
							0.8f * myActionController.battleCondition.resumeAnimationSpeedRate : 
							1f * myActionController.battleCondition.resumeAnimationSpeedRate);
				}
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					completed();
				}

				// ダメージキャンセル判定
				if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.basic.resumeCancelRange)
					|| myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0f)
				)
				{
					completed();
				}
			};
		}
	}


	///////////////////////////////////////////////////////////
	/// 残像跳躍関係 ///////////////////////////////////////////
	///////////////////////////////////////////////////////////

	public class Warp : Em4200.Action.Base
	{
		public override int ID
		{
			get { return 23; }
		}

		public override int Category => 0;


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4200ActionTag.WarpStart);
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.WarpStart);
			param.Hashes.Add(Em4200ActionTag.WarpEnd);

			param.Enter = (arg)=>{
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// Terrain pressing stays off while isIgnoreTerrain is set and is re-evaluated
				// every frame of both tags.
				myActionController.setAdjustPress(!myActionController.isIgnoreTerrain);

				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					// Two stages: WarpStart hands over to WarpEnd, and the end of WarpEnd turns
					// pressing back on before ending the action.
					if (arg.TagHash == Em4200ActionTag.WarpStart) {
						requestEasyAction(Em4200ActionTag.WarpEnd);
					} else {
						myActionController.setAdjustPress(true);
						isActionEnd = true;
					}

				}
			};
		}
	}

	///////////////////////////////////////////////////////////
	/// 激昂 ///////////////////////////////////////////
	///////////////////////////////////////////////////////////
	public class Anger : Em4200.Action.Base
	{
		public override int ID
		{
			get { return 13; }
		}

		public override int Category => 0;


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			// With a lost leg, anger is applied at once and false is returned, so no anger motion
			// plays.
			if (myStatus.isLostLeg) {
				myActionController.doAnger();
				return false;
			} else {
				return requestEasyAction(Em4200ActionTag.Anger);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Anger);

			param.Enter = (arg)=>{
				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// doAnger is called at motion end and again in Exit. Exit also covers a tag left
				// before its motion finished, so anger is applied either way.
				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					myActionController.doAnger();
					isActionEnd = true;
				}
			};

			param.Exit = (arg)=>{
				myActionController.doAnger();
			};
		}
	}


	/////////////////////////////////////////////////////////////////
	/// グラップル //////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////

	/// <summary>
	/// 乗り掛かり攻撃
	/// </summary>
	public class Grapple : Em4200.Action.Base
	{
		/// <summary>
		/// Only Mount exists, with value 0.
		/// </summary>
		public enum Type
		{
			Mount = 0,
		}


		public override int ID
		{
			get { return 5; }
		}

		public override int Category => 4;


		/// <summary>
		/// The next action waits until isActionEnd is set.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd;
		}


		public override bool request(ActionCode actionCode)
		{
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			// ダメージ中にグラップルを保持すると
			// 次回行動で問題が発生するため攻撃要求の取りやめを行う
			myActionController.clearAttackToGrapple();
			myActionController.forgetPullAhead();

			// The safe-space search parameters are set before requestGrapple so the grapple starts
			// with them in place. Uses the DirectionAndPosition search and the Default base
			// object.
			myActionController.enemyGrapple.setupSafeSpaceParam(
				GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
				1f,
				0.5f,
				new vec3(0f, 0f, 3f),
				new vec3(0f, 0f, -1f),
				math.PI,
				GrappleBase.SafeSpaceParam.BaseObjectType.Default
			);

			// Starts the "Mount" grapple on Target in Sync mode with a cross-fade and an
			// enemy-to-player constraint. Its success is returned as the request result.
			return requestGrapple(Target,
			                      "Mount",
			                      EnemyGrappleBase.GrappleStartType.Sync,
			                      InterpolationMode.CrossFade,
			                      GrappleBase.ConstModeType.EnemyToPlayer, true);
		}


		/// <summary>
		/// Runs when the grapple ends for any reason.
		/// </summary>
		public override void end()
		{
			base.end();

			// タイマークリア
			myActionController.battleCondition.mountRangeStayTimer = 0f;

			// If the head was lost or the enemy died during the grapple, death is finished here
			// instead of returning to normal actions.
			if (myStatus.isLostHead || myStatus.IsDead) {
				myActionController.finishDead(true, true);
			}

			// forgetPullAhead runs at both request and end, so no pull-ahead is left pending on
			// either side of the grapple.
			myActionController.forgetPullAhead();
		}
	}


	///////////////////////////////////////////////////////////
	/// パーツロスト ///////////////////////////////////////////
	///////////////////////////////////////////////////////////

	public class LostParts : Em4200.Action.Base
	{

		public override int ID
		{
			get { return 7; }
		}

		public override int Category => 3;

		public override uint commandID {
			get { return app.Command.Em4200CommandID.LostParts; }
		}

		/// <summary>
		/// Maps actionCode.Type to a part-loss tag: 3 or 4 to the left arm tags, 5 or 6 to right
		/// arm, 7 or 8 to left leg, and anything else, including 9 and 10, to right leg.
		/// </summary>
		private uint getProperActionHash(int parts)
		{
			// isSuspend is true for every standingType other than Standing.
			bool isSuspend = !(myActionController.battleCondition.standingType == EnemyActionController.StandingType.Standing);
			// When not standing, legs 7 to 10 choose between crawl (both legs lost), face-up start
			// and face-down by faceDirection. Arm parts fall through to the checks below.
			if (isSuspend) {
				var direction = myActionController.battleCondition.faceDirection;
				if (parts == 7 || parts == 8) {
					if (myStatus.isLostBothLeg) {
						return Em4200ActionTag.LostLeftLegAtCrawl;
					} else {
						if (direction == EnemyActionController.FaceDirectionType.Upward)
							return Em4200ActionTag.LostLeftLegAtFaceUpStart;
						else
							return Em4200ActionTag.LostLeftLegAtFaceDown;
					}
				} else if (parts == 9 || parts == 10) {
					if (myStatus.isLostBothLeg) {
						return Em4200ActionTag.LostRightLegAtCrawl;
					} else {
						if (direction == EnemyActionController.FaceDirectionType.Upward)
							return Em4200ActionTag.LostRightLegAtFaceUpStart;
						else
							return Em4200ActionTag.LostRightLegAtFaceDown;
					}
				}
			}

			// Parts 5 while standing with both legs gives LostRightArmAtStand; the same parts
			// after any leg loss or while not standing gives LostRightArmAtCrawl.
			if (parts == 3 || parts == 4) {
				return (myStatus.isLostLeg || isSuspend)
						? Em4200ActionTag.LostLeftArmAtCrawl
						: Em4200ActionTag.LostLeftArmAtStand;
			}
			else if (parts == 5 || parts == 6) {
				return (myStatus.isLostLeg || isSuspend)
						? Em4200ActionTag.LostRightArmAtCrawl
						: Em4200ActionTag.LostRightArmAtStand;
			}
			// When not standing, legs 7 to 10 already returned above, so only values outside 3 to
			// 10 reach here in that state and get LostRightLegAtCrawl. Parts 0 while standing
			// gives LostRightLegAtStand.
			if (parts == 7 || parts == 8) {
				return (myStatus.isLostBothLeg || isSuspend)
						? Em4200ActionTag.LostLeftLegAtCrawl
						: Em4200ActionTag.LostLeftLegAtStand;
			}
			else {
				return (myStatus.isLostBothLeg || isSuspend)
						? Em4200ActionTag.LostRightLegAtCrawl
						: Em4200ActionTag.LostRightLegAtStand;
			}
		}


		public override bool request(ActionCode actionCode)
		{
			motion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);	// 既に被ダメで遷移しているためモーションを潰す

			IsAutoActionEnd = false;
			// A 3-frame interpolation is set for the first tag; Run sets it again before its own
			// follow-up requests.
			RequestParam.InterpolationFrame = 3f;
			return requestEasyAction(getProperActionHash(actionCode.Type));
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.LostLeftLegAtStand);
			param.Hashes.Add(Em4200ActionTag.LostRightLegAtStand);
			param.Hashes.Add(Em4200ActionTag.LostLeftLegAtCrawl);
			param.Hashes.Add(Em4200ActionTag.LostRightLegAtCrawl);
			param.Hashes.Add(Em4200ActionTag.LostLeftArmAtStand);
			param.Hashes.Add(Em4200ActionTag.LostRightArmAtStand);
			param.Hashes.Add(Em4200ActionTag.LostLeftArmAtCrawl);
			param.Hashes.Add(Em4200ActionTag.LostRightArmAtCrawl);
			param.Hashes.Add(Em4200ActionTag.LostLeftLegAtFaceUpStart);
			param.Hashes.Add(Em4200ActionTag.LostLeftLegAtFaceUp);
			param.Hashes.Add(Em4200ActionTag.LostRightLegAtFaceUpStart);
			param.Hashes.Add(Em4200ActionTag.LostRightLegAtFaceUp);
			param.Hashes.Add(Em4200ActionTag.LostLeftLegAtFaceDown);
			param.Hashes.Add(Em4200ActionTag.LostRightLegAtFaceDown);
			param.Hashes.Add(Em4200ActionTag.LostPartsStandup);

			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				this.enemyActionController.setPushBackNormal(false);
				// Push-back is turned back on only for the two face-up start tags, which wait for
				// landing.
				if (arg.TagHash == Em4200ActionTag.LostLeftLegAtFaceUpStart || arg.TagHash == Em4200ActionTag.LostRightLegAtFaceUpStart) {
					this.enemyActionController.setPushBackNormal(true);
				}
			};

			param.Run = (arg)=>{

				RequestParam.InterpolationFrame = 3f;
				// A face-up start moves to its face-up tag once landing is being checked and
				// ground is found under the enemy.
				if (arg.TagHash == Em4200ActionTag.LostLeftLegAtFaceUpStart) {
					if (myStatus.isCheckLanding && enemyActionController.isFoundGround()) {
						requestEasyAction(Em4200ActionTag.LostLeftLegAtFaceUp);
					}
				} else if (arg.TagHash == Em4200ActionTag.LostRightLegAtFaceUpStart) {
					if (myStatus.isCheckLanding && enemyActionController.isFoundGround()) {
						requestEasyAction(Em4200ActionTag.LostRightLegAtFaceUp);
					}
				}


				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {

					// A crawl variant played while the legs are still intact is followed by
					// LostPartsStandup. Every other tag, including the stand-up itself, ends the
					// action and forgets the damage.
					if (myStatus.isLostLeg == false 
						&& (
						    arg.TagHash == Em4200ActionTag.LostLeftLegAtCrawl
						    || arg.TagHash == Em4200ActionTag.LostRightLegAtCrawl
						    || arg.TagHash == Em4200ActionTag.LostLeftArmAtCrawl
						    || arg.TagHash == Em4200ActionTag.LostRightArmAtCrawl)
						    ) {
						requestEasyAction(Em4200ActionTag.LostPartsStandup);
					} else {
						isActionEnd = true;
						enemyActionController.forgetDamage();
					}
				}
			};

			// While the legs are intact, ground alignment follows isNeedVerticalToGround each
			// frame; Exit switches it off again.
			param.LateRun = (arg)=>{
				if (myStatus.isLostLeg == false) {
					this.enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);
				}
			};

			param.Exit = (arg)=>{
				// Damage is forgotten on exit as well, so an interrupted part-loss reaction also
				// clears it.
				enemyActionController.forgetDamage();
				if (myStatus.isLostLeg == false) {
					this.enemyActionController.setVerticalToGround(false);
				}
			};
		}
	}


	///////////////////////////////////////////////////////////
	/// 液滑り /////////////////////////////////////////////////
	///////////////////////////////////////////////////////////

	public class SlipAcid : Em4200.Action.Base
	{
		public override int ID
		{
			get { return 10; }
		}

		public override int Category => 3;


		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;

			// The crawl or stand variant is fixed from leg state at request time.
			if (myStatus.isLostLeg) {
				return requestEasyAction(Em4200ActionTag.SlipAcidCrawl);
			} else {
				return requestEasyAction(Em4200ActionTag.SlipAcidStand);
			}
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// Enter and Run below are assigned, not added, so they replace whatever
			// base.registerProcess left in those fields.
			base.registerProcess(param);

			param.Hashes.Add(Em4200ActionTag.SlipAcidStand);
			param.Hashes.Add(Em4200ActionTag.SlipAcidStandEnd);
			param.Hashes.Add(Em4200ActionTag.SlipAcidDownFaceUp);
			param.Hashes.Add(Em4200ActionTag.SlipAcidDownFaceUpEnd);
			param.Hashes.Add(Em4200ActionTag.SlipAcidDownFaceDown);
			param.Hashes.Add(Em4200ActionTag.SlipAcidDownFaceDownEnd);
			param.Hashes.Add(Em4200ActionTag.SlipAcidCrawl);
			param.Hashes.Add(Em4200ActionTag.SlipAcidCrawlEnd);

			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// Steers toward the move direction with the crawl or stand navi value, chosen from
				// leg state every frame.
				updateHomingToMoveDirection(myStatus.isLostLeg
					? myThink.battleDirective.movement.naviCircleValueForCrawl
					: myThink.battleDirective.movement.naviCircleValueForStand);

				// Once the slip stops, the matching End tag is requested. Its variant depends on
				// leg state at that frame, not at request.
				if (myActionController.isSlippingAcid == false) {

					if (myStatus.isLostLeg) {
						requestEasyAction(Em4200ActionTag.SlipAcidCrawlEnd);
					} else {
						requestEasyAction(Em4200ActionTag.SlipAcidStandEnd);
					}
				}

				// Only the end of an End tag finishes the action; other tags simply run out.
				if (MotionMgr.isMotionEnd(arg.LayerIndex)) {
					if (arg.TagHash == Em4200ActionTag.SlipAcidCrawlEnd || arg.TagHash == Em4200ActionTag.SlipAcidStandEnd) {
						isActionEnd = true;
					}
				}
			};
		}

	}

	///////////////////////////////////////////////////////////
	/// 炎滑り /////////////////////////////////////////////////
	///////////////////////////////////////////////////////////

	public class SlipFire : Em4200.Action.Base
	{
		public override int ID
		{
			get { return 9; }
		}

		public override int Category => 3;


		/// <summary>
		/// Always starts the crawl slip regardless of leg state. Unlike SlipAcid it leaves
		/// IsAutoActionEnd untouched, and its Run never sets isActionEnd.
		/// </summary>
		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em4200ActionTag.SlipFireCrawl);
		}


		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			base.registerProcess(param);

			param.Hashes.Add(Em4200ActionTag.SlipFireCrawl);

			param.Enter = (arg)=>{

				var node = motion.getHighestWeightMotionNode();
				if (node != null) {
					motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
				}

				this.enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg)=>{

				// Same homing as SlipAcid: the crawl value after a leg loss, otherwise the stand
				// value.
				updateHomingToMoveDirection(myStatus.isLostLeg
					? myThink.battleDirective.movement.naviCircleValueForCrawl
					: myThink.battleDirective.movement.naviCircleValueForStand);
			};
		}
	}


}
