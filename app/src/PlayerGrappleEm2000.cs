/*
 * Runs the player's side of a grapple with one enemy type by registering motion-tag handlers whose
 * Enter, Run, LateRun, Fadeout and Exit callbacks adjust the camera pivot, movement-controller
 * flags, motion FSM booleans, hand IK and sequence-driven events. Handlers do not move the body
 * themselves; they arm state such as a beacon point, safe-position distances or a safe direction,
 * and lateUpdate turns that state into a position and rotation lerp each frame while the sequence
 * reports an open correction window. lateUpdate also re-aims the hand IK at the enemy's head or
 * knife while an attach flag is set. The setup, update and end helpers share the fields at the
 * bottom of the class, so a setup call must precede the frames that read its state and an end call
 * clears it.
 */
using System;
using via;

namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Player/")]
	public class PlayerGrappleEm2000 : PlayerGrappleBase
	{
		/// <summary>
		/// Motion layer indices; Upper is 4, the same value the stairs handlers pass as a literal
		/// for the upper-body layer.
		/// </summary>
		public class Layer
		{
			public const uint WeaponLeftOnly = 2;
			public const uint WeaponRightOnly = 3;
			public const uint Upper = 4;
		}

		/// <summary>
		/// Tag and parameter names are turned into motion hashes once, at static initialisation,
		/// and compared against motion tags and FSM variables at runtime.
		/// </summary>
		public new class Hash : PlayerGrappleBase.Hash
		{
			public new class Tag : PlayerGrappleBase.Hash.Tag
			{
				public readonly static uint Standup_v1 = MotionDelegate.makeHash("Standup_v1");
				public readonly static uint EmptyHand = MotionDelegate.makeHash("EmptyHand");
			}

			/// <summary>
			/// FSM variable hashes written through the jack FSM setters; bPickAxe and bIsBareHand
			/// are set by this class.
			/// </summary>
			public class Param
			{
				public readonly static uint iHandActionNo = MotionDelegate.makeHash("iHandActionNo");
				public readonly static uint bPickAxe = MotionDelegate.makeHash("bPickAxe");
				public readonly static uint bIsBareHand = MotionDelegate.makeHash("bIsBareHand");
			}
		}

		/// <summary>
		/// Player and axe start poses in world units; the angles are written in degrees and
		/// converted to radians when the class is initialised.
		/// </summary>
		private class Battle2Start
		{
			public readonly static vec3 PlayerStartPosition = new vec3(0.85f, 0.0f, 10.657f);
			public readonly static vec3 PlayerStartEulerAngles = new vec3(via.math.deg2rad(0.0f), via.math.deg2rad(-90.0f), via.math.deg2rad(0.0f));
			public readonly static vec3 AxePosition = new vec3(-0.471f, 0.06f, 9.453f);
			public readonly static vec3 AxeEulerAngles = new vec3(via.math.deg2rad(-6.933f), via.math.deg2rad(-38.16f), via.math.deg2rad(-101.59f));
		}

		/// <summary>
		/// Selects how the beacon correction in updateGrappleAutoCorrectBeacon behaves:
		/// SafePosition lerps the player onto the beacon's position and rotation and snaps there at
		/// the end, while SafeDirection only turns the player about the Y axis.
		/// </summary>
		private enum GrappleAutoCorrectType
		{
			SafePosition = 0,
			SafeDirection = 1,
		}

		/// <summary>
		/// Used only as the type and instance key when querying sequence tracks for
		/// Battle1WarpEnemy, Battle2PickupAxe and Battle4CircularSawOff.
		/// </summary>
		private app.SequenceTrackObject.PlayerGrappleEm2000Track _PlayerGrappleEm2000Track = new app.SequenceTrackObject.PlayerGrappleEm2000Track();

		private IPlayerStatus PlayerStatus;
		private PlayerCamera PlayerCamera;
		private PlayerMovement PlayerMovement;
		private EquipManager EquipManager;

		/// <summary>
		/// Set by getHandAxeInteract and enabled only between the Enter and Exit of the
		/// Battle2Start tag.
		/// </summary>
		private InteractWeapon HandAxeInteract;

		#region override

		/// <summary>
		/// Caches the sibling components the handlers rely on, then passes each process method to
		/// addProcess, which fills in the tag hashes and callbacks that method handles.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
			PlayerCamera = GameObject.getComponent<PlayerCamera>();
			PlayerMovement = GameObject.getComponent<PlayerMovement>();
			EquipManager = GameObject.getComponent<EquipManager>();

			addProcess(processPushedHead);
			addProcess(processEmptyHand);
			addProcess(processAimResistance);

			addProcess(processThrowStairsStart);
			addProcess(processThrowStairsLoop);
			addProcess(processThrowStairsLoopEnd);
			addProcess(processThrowStairsLoopUpper);
			addProcess(processThrowStairsHitWall);
			addProcess(processThrowStairsHitGround);

			addProcess(processMountStart);
			addProcess(processMountLoop);
			addProcess(processResistAtMount);
			addProcess(processMountEnd);
			addProcess(processKickout);

			addProcess(processThrowingToLeft);
			addProcess(processFinishBlow);
			addProcess(processFinishRush);
			addProcess(processFinishRushResist);
			addProcess(processFinishRushCatchKnife);
			addProcess(processCatchLoop);
			addProcess(processFinishSuccess);

			addProcess(processBattle2Start);
			addProcess(processPickAxe);
			addProcess(processBattle2KnifeStab);

			addProcess(processKnifeRush2ndStart);
			addProcess(processKnifeRush2ndDead);
			addProcess(processKnifeRush2ndFinish);

			addProcess(processBattle4TakeShotgun);
			addProcess(processBattle4Surprise);
			addProcess(processChainsawStabStart);
			addProcess(processChainsawStabDead);
			addProcess(processChainsawGuardStart);
			addProcess(processChainsawGuardRunSlash);
			addProcess(processChainsawRunSlash);
			addProcess(processChainsawBackAttack);
			addProcess(processChainsawCloseRangeStart);
			addProcess(processChainsawCloseRangeResist);
			addProcess(processBattle4NearestStart);
			addProcess(processBattle4NearestLoop);
			addProcess(processBattle4NearestResist);
			addProcess(processBattle4NearestPierce);
			addProcess(processBattle4NearestDead);
			addProcess(processChainsawMountStart);
			addProcess(processChainsawMountShoot);
			addProcess(processBattle4RushStart);
			addProcess(processBattle4RushPierce);
			addProcess(processBattle4RushDead);
			addProcess(processBattle4RushFinish);
		}

		/// <summary>
		/// Looks up scene-level helpers that do not exist yet during doAwake.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			// Only the first registered grapple zone is used; with none, Em2000GrappleZone stays
			// null and setupGrappleAutoCorrectBeaconZone returns false.
			var csc = SingletonBehavior<ObjectManager>.Instance.getBehaviorList(
				ObjectManager.ListType.Em2000GrappleZone
			);
			if (csc != null && csc.Count > 0) {
				Em2000GrappleZone = csc[0] as Em2000GrappleZone;
			}

			// Bones are found by child name and may be null; every IK helper below checks for that
			// before touching them.
			IKHandR = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandR");
			IKHandL = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandL");
		}

		/// <summary>
		/// Called after the base pose update each frame, so the corrections here act on that
		/// frame's result.
		/// </summary>
		public override void lateUpdate()
		{
			base.lateUpdate();

			// Position and direction correction run before the beacon correction, and hand IK runs
			// last so its targets are read after the body has been moved.
			updateGrappleAutoCorrectSafePosDir();
			updateGrappleAutoCorrectBeacon();

			// The attach flags are set by the PushedHead and CatchLoop handlers and cleared in
			// their EndFadeout.
			if (IsAttachHand2TargetHead) {
				updateHand2TargetHead();
			}
			if (IsAttachHand2Knife) {
				updateHand2Knife();
			}
		}

		/// <summary>
		/// For the two knife-stab grapple variants the jack motion starts at a fixed frame instead
		/// of the default; the parameter is read, changed and written back through the task.
		/// </summary>
		protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
		{
			base.setupMotionTaskCore(task);

			if (grappleParam.name == Em2000.Action.GrappleName.Chapter1Battle2_KnifeStabWalk) {
				MotionManager.MotionParam jack = task.getJackMotionParam();
				jack.StartFrame = Em2000.Action.Chapter1Battle2KnifeStab.KnifeStabWalkStartFrame;
				task.setJackMotionParam(jack);
			} else if (grappleParam.name == Em2000.Action.GrappleName.Chapter1Battle2_KnifeStabRun) {
				MotionManager.MotionParam jack = task.getJackMotionParam();
				jack.StartFrame = Em2000.Action.Chapter1Battle2KnifeStab.KnifeStabRunStartFrame;
				task.setJackMotionParam(jack);
			}
		}

		protected override void startProcess()
		{
			base.startProcess();

			// An empty right hand (WeaponID.Hand) is passed on as bIsBareHand, so the jack FSM
			// can choose bare-hand clips. endProcess clears it again.
			if (EquipManager.equipWeaponIdRight == WeaponID.Hand) {
				setBoolToJackFsmVariable(Hash.Param.bIsBareHand, true, 1);
			} else {
				setBoolToJackFsmVariable(Hash.Param.bIsBareHand, false, 1);
			}
		}

		/// <summary>
		/// Undoes the per-grapple side effects: camera pivot rotation, the stand reservation, the
		/// beacon (so updateGrappleAutoCorrectBeacon stops on the next frame) and the bare-hand
		/// flag.
		/// </summary>
		protected override void endProcess()
		{
			base.endProcess();

			PlayerCamera.endAddPivotRotation();
			PlayerMovement.setReserveStand();
			GrappleBeaconCandidate = null;
			setBoolToJackFsmVariable(Hash.Param.bIsBareHand, false, 1);
		}

		#endregion override

		#region EmptyHand

		/// <summary>
		/// Records the right hand's pose in the enemy head joint's local space so
		/// updateHand2TargetHead can rebuild it as the head moves; with the head at world (1,0,0)
		/// unrotated and the hand at (1.2,0,0), the stored offset is (0.2,0,0).
		/// </summary>
		private void startAttachHand2TargetHead()
		{
			TargetHeadJoint = ownerObj.Transform.getJointByHash(HumanJoint.Hash.Head);
			if (TargetHeadJoint == null || IKHandR == null) {
				return;
			}

			IsAttachHand2TargetHead = true;

			var rhandjoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
			// Multiplying by the inverse world matrix converts the hand's world position into the
			// head's local space.
			RHandIKAttachPos = MathEx.multiply(MathEx.inverse(TargetHeadJoint.WorldMatrix), rhandjoint.Position);
			// Rotation offset such that multiplying it by the head's current rotation returns the
			// hand's rotation at this moment.
			RHandIKAttachRot = (rhandjoint.Rotation) * via.quaternion.inverse(TargetHeadJoint.Rotation);
		}

		/// <summary>
		/// Captures both hands' poses relative to the enemy's right-hand weapon, but only when that
		/// weapon is the kitchen knife; otherwise the attach flag stays false and no knife IK runs.
		/// </summary>
		private void startAttachHand2Knife()
		{
			var equip = ownerObj.getComponent<EquipManager>();
			if (equip == null) {
				return;
			}

			var knife = equip.equipWeaponRight;
			// A missing or different right-hand weapon leaves TargetKnifeObject and the offsets
			// unchanged.
			if (knife == null || knife.weaponID != WeaponID.KitchenKnife) {
				return;
			}

			TargetKnifeObject = knife.GameObject;

			var lhandjoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
			LHandIKAttachPos = MathEx.multiply(MathEx.inverse(TargetKnifeObject.Transform.WorldMatrix), lhandjoint.Position);
			LHandIKAttachRot = (lhandjoint.Rotation) * via.quaternion.inverse(TargetKnifeObject.Transform.Rotation);

			var rhandjoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
			RHandIKAttachPos = MathEx.multiply(MathEx.inverse(TargetKnifeObject.Transform.WorldMatrix), rhandjoint.Position);
			RHandIKAttachRot = (rhandjoint.Rotation) * via.quaternion.inverse(TargetKnifeObject.Transform.Rotation);

			// The flag is raised only after all four offsets are computed, so updateHand2Knife
			// never reads offsets from an earlier attach.
			IsAttachHand2Knife = true;
		}

		/// <summary>
		/// Transition is the IK blend weight; callers drive it from 0 to 1 and back using the
		/// motion's interpolation time.
		/// </summary>
		private void setAttachHand2TargetHeadRatio(float ratio)
		{
			if (IKHandR == null) {
				return;
			}
			IKHandR.Transition = ratio;
		}

		/// <summary>
		/// Sets the same weight on both hand IKs, since both hands follow the knife.
		/// </summary>
		private void setAttachHand2KnifeRatio(float ratio)
		{
			if (IKHandL == null) {
				return;
			}
			IKHandL.Transition = ratio;
			IKHandR.Transition = ratio;
		}

		/// <summary>
		/// Only stops the per-frame IK targeting; the caller sets the weight to 0 first so the hand
		/// does not hold its last IK pose.
		/// </summary>
		private void endAttachHand2TargetHead()
		{
			IsAttachHand2TargetHead = false;
		}

		private void endAttachHand2Knife()
		{
			IsAttachHand2Knife = false;
		}

		/// <summary>
		/// Inverse of startAttachHand2TargetHead: the stored local offset is put back through the
		/// head's current matrix, so in the earlier example a head now at (3,0,0) gives a target of
		/// (3.2,0,0).
		/// </summary>
		private void updateHand2TargetHead()
		{
			if (TargetHeadJoint == null || IKHandR == null) {
				return;
			}

			// Target position follows the head; the rotation offset is applied before the head's
			// current rotation.
			var targetpos = MathEx.multiply(TargetHeadJoint.WorldMatrix, RHandIKAttachPos);
			var targetrot = (RHandIKAttachRot) * TargetHeadJoint.Rotation;

			IKHandR.Target.Position = targetpos;
			IKHandR.Target.Rotation = targetrot;
			IKHandR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
			IKHandR.calc();
		}

		private void updateHand2Knife()
		{
			if (IKHandL == null || IKHandR == null || TargetKnifeObject == null) {
				return;
			}

			var lhandtargetpos = MathEx.multiply(TargetKnifeObject.Transform.WorldMatrix, LHandIKAttachPos);
			var lhandtargetrot = (LHandIKAttachRot) * TargetKnifeObject.Transform.Rotation;
			IKHandL.Target.Position = lhandtargetpos;
			IKHandL.Target.Rotation = lhandtargetrot;
			IKHandL.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
			IKHandL.calc();

			var rhandtargetpos = MathEx.multiply(TargetKnifeObject.Transform.WorldMatrix, RHandIKAttachPos);
			var rhandtargetrot = (RHandIKAttachRot) * TargetKnifeObject.Transform.Rotation;
			IKHandR.Target.Position = rhandtargetpos;
			IKHandR.Target.Rotation = rhandtargetrot;
			IKHandR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
			IKHandR.calc();
		}

		#endregion EmptyHand

		#region AutoCorrect

		/// <summary>
		/// Arms a position correction of up to front units ahead or back units behind; the search
		/// itself runs later, in calcSafePosition, once a correction window opens.
		/// </summary>
		private void setupSafePosition(float back, float front)
		{
			GrappleSafePositionFront = front;
			GrappleSafePositionBack = back;
			ApplyGrappleSafePosition = true;
		}

		/// <summary>
		/// Asks the collision space for a nearby safe position and stores the old and new
		/// positions; it returns true only when the result differs from the current position, and
		/// otherwise disarms ApplyGrappleSafePosition so the search is not repeated.
		/// </summary>
		private bool calcSafePosition()
		{
			vec3 sublen = vec3.Zero;
			vec3 addlen = vec3.Zero;
			// When a safe direction was chosen, offsets are measured along that direction's
			// forward axis instead of the player's current facing.
			if (ApplyGrappleSafeDirection) {
				float datayaw;
				float datapitch;
				float dataroll;
				MathEx.getYawPitchRoll(MathEx.makeMatrixQuaternion(GrappleSafeDirection), out datayaw, out datapitch, out dataroll);
				// Forward axis of the chosen safe direction; with front 2 and back 0 this gives an
				// add offset of twice that axis and a zero sub offset.
				var dataaxisZ = MathEx.multiplyNormal(GrappleSafeDirection, vec3.AxisZ);
				addlen = dataaxisZ * GrappleSafePositionFront;
				sublen = -dataaxisZ * GrappleSafePositionBack;
			} else {
				var axisZ = GameObject.Transform.AxisZ;
				addlen = axisZ * GrappleSafePositionFront;
				sublen = axisZ * GrappleSafePositionBack;
			}
			GrappleSafePositionOld = GameObject.Transform.Position;
			// The search uses a 0.5 radius around the current position; -1.0 is passed through as
			// the final argument.
			GrappleSafePositionNew = Collision.Space.findSafePosition(GrappleSafePositionOld, 0.5f, addlen, sublen, -1.0f);
			// Exact comparison: any change, however small, counts as a correction to lerp toward.
			if (GrappleSafePositionNew != GrappleSafePositionOld) {
				via.debug.infoLine("SetupSafePosition: OldPos: " + GrappleSafePositionOld + ",NewPos: " + GrappleSafePositionNew);
				return true;
			}

			ApplyGrappleSafePosition = false;
			return false;
		}

		/// <summary>
		/// safeDirection is given in the player's local space; it is turned into world space,
		/// keeping its length, and the collision space returns the yaw offset needed for a clear
		/// path within spreadAngle degrees.
		/// </summary>
		private void startGrappleSafeDirection(vec3 safeDirection, float spreadAngle = 360.0f, bool applySafePosition = true)
		{
			// The normal is transformed separately and scaled back by the original length, so a
			// local (0,0,2) becomes a world vector of length 2 along the player's forward.
			var direction = MathEx.transformNormal(MathEx.normalize(safeDirection), GameObject.Transform.WorldMatrix);
			var vec = direction * MathEx.length(safeDirection);
			float correctAngle = MathEx.xzAngleDeg(vec);
			bool isSafeSpace = false;
			// isSafeSpace reports whether the path is also long enough; it is only consulted when
			// a nonzero angle is returned.
			var safeAngle = Collision.Space.findSafeDirectionAngle(GameObject.Transform.Position, 0.5f, vec, via.math.deg2rad(spreadAngle), ref isSafeSpace, -1.0f);
			float safeDiffAngle = via.math.rad2deg(safeAngle);
			// A zero offset means the current facing already works, and no direction or position
			// correction is armed.
			if (safeDiffAngle != 0.0f) {
				float currentAngle = MathEx.xzAngleDeg(GameObject.Transform.AxisZ);
				float newAngle = MathEx.normalizeDeg(currentAngle + safeDiffAngle);
				GrappleSafeDirection = via.quaternion.makeRotationRollPitchYaw(0, via.math.deg2rad(newAngle), 0);
				ApplyGrappleSafeDirection = true;
				via.debug.infoLine("SetupSafeDirection: CheckAngle: " + correctAngle + ",SafeDiffAngle: " + safeDiffAngle + ",CurrentAngle: " + currentAngle + ",NewAngle: " + newAngle);
				// When the rotated path still lacks room, a position correction of the same length
				// is armed: a forward-pointing vector (z >= 0) such as (0,0,2) gives front 2 and
				// back 0, and (0,0,-2) gives back 2 and front 0.
				if (applySafePosition && !isSafeSpace) {
					via.debug.infoLine("SetupSafeDirection: Not enough space. Apply safe position lerp");
					// New yaw is the current facing plus the offset, e.g. 90° plus 30° gives 120°,
					// stored as a yaw-only quaternion in GrappleSafeDirection.
					if (safeDirection.z >= 0.0f) {
						setupSafePosition(0.0f, MathEx.length(safeDirection));
					} else {
						setupSafePosition(MathEx.length(safeDirection), 0.0f);
					}
				}
			}
		}

		/// <summary>
		/// Disarms both correction types and stops any running lerp.
		/// </summary>
		private void endGrappleAutoCorrect()
		{
			ApplyGrappleSafePosition = false;
			ApplyGrappleSafeDirection = false;
			clearAutoCorrectPosLerp();
		}

		/// <summary>
		/// Each frame while a correction window is open, the remaining window time is used as the
		/// lerp duration, so the lerp is retargeted to finish exactly when the window closes.
		/// </summary>
		private void updateGrappleAutoCorrectSafePosDir()
		{
			if (!ApplyGrappleSafeDirection && !ApplyGrappleSafePosition) {
				return;
			}

			// float.MinValue is treated as no open correction window.
			float sec = getSeqCorrectPose();
			if (sec > float.MinValue) {
				if (ApplyGrappleSafePosition) {
					// The safe position is searched once per armed correction; while the lerp
					// drives the body, IsAdjust is turned off so the movement controller does not
					// fight it.
					if (!IsSafePosLerpStarted && calcSafePosition()) {
						MovementController.IsAdjust = false;
						IsSafePosLerpStarted = true;
					}

					// With both flags armed the lerp moves and turns together; with position only,
					// rotation is left to the animation.
					if (IsSafePosLerpStarted) {
						if (ApplyGrappleSafeDirection) {
							setupAutoCorrectPosLerp(GrappleSafePositionNew, GrappleSafeDirection, sec);
						} else {
							setupAutoCorrectPosLerp(GrappleSafePositionNew, sec);
						}
					}
				} else {
					setupAutoCorrectPosLerp(GrappleSafeDirection, sec);
				}
				GrappleAutoCorrectPosLerp.update();
				updateEnemyConst();
			} else {
				// When the window closes, a position correction that ran is finished by restoring
				// IsAdjust and warping the movement controller to the transform the lerp left,
				// then it is disarmed; the direction flag stays armed until endGrappleAutoCorrect.
				clearAutoCorrectPosLerp();
				if (ApplyGrappleSafePosition && IsSafePosLerpStarted) {
					MovementController.IsAdjust = true;
					MovementController.warp();
					IsSafePosLerpStarted = false;
					ApplyGrappleSafePosition = false;
				}
			}
		}

		/// <summary>
		/// Uses the zone's currently active grapple point as the beacon, always as a direction-only
		/// correction that ends by itself when the window closes.
		/// </summary>
		private bool setupGrappleAutoCorrectBeaconZone()
		{
			if (Em2000GrappleZone == null) {
				return false;
			}

			// A null point leaves GrappleBeaconCandidate null, which also disables
			// updateGrappleAutoCorrectBeacon.
			GrappleBeaconCandidate = Em2000GrappleZone.getActiveGrapplePoint(GameObject);
			if (GrappleBeaconCandidate == null) {
				return false;
			}

			GrappleBeaconAutoCorrectType = GrappleAutoCorrectType.SafeDirection;
			// Zero makes the next update record the first window time as the baseline.
			StartAutoCorrectPoseTime = 0;
			IsBeaconCorrectAutoEnd = true;

			return true;
		}

		/// <summary>
		/// Finds a named point object and uses it as the beacon; if no object has that name the
		/// previous candidate is kept, and if it has no grapple point component the candidate
		/// becomes null.
		/// </summary>
		private bool setupGrappleAutoCorrectBeacon(string targetPointName, GrappleAutoCorrectType type = GrappleAutoCorrectType.SafeDirection)
		{
			// Points are looked up by name in the Etc group.
			var pointFind = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, targetPointName), null);
			if (pointFind == null) {
				return false;
			}

			// Any setup that returns true makes lateUpdate start correcting toward this point on
			// the next frame.
			GrappleBeaconCandidate = pointFind.getComponent<Em2000GrapplePoint>();
			if (GrappleBeaconCandidate == null) {
				return false;
			}

			GrappleBeaconAutoCorrectType = type;
			StartAutoCorrectPoseTime = 0;
			IsBeaconCorrectAutoEnd = true;

			return true;
		}

		/// <summary>
		/// Drives the correction toward GrappleBeaconCandidate while the sequence correction window
		/// is open; a non-null candidate is what keeps it running.
		/// </summary>
		private void updateGrappleAutoCorrectBeacon()
		{
			if (GrappleBeaconCandidate == null) {
				return;
			}

			float sec = getSeqCorrectPose();
			if (sec > float.MinValue) {
				// The first positive window time becomes the baseline for the root-motion fade
				// below.
				if (StartAutoCorrectPoseTime <= 0) {
					StartAutoCorrectPoseTime = sec;
				}

				// SafeDirection only rotates; SafePosition also fades out the animation's root
				// motion while the lerp moves the body onto the beacon.
				switch (GrappleBeaconAutoCorrectType) {
					case GrappleAutoCorrectType.SafeDirection:
						// The player turns to the yaw of the vector from the beacon to the enemy.
						var affectV = EnemyGrapple.GameObject.Transform.Position - GrappleBeaconCandidate.GameObject.Transform.Position;
						var beaconLook = via.quaternion.makeRotationAxis(vec3.AxisY, MathEx.xzAngleRad(affectV));
						setupAutoCorrectPosLerp(beaconLook, sec);
						break;
					case GrappleAutoCorrectType.SafePosition:
						// Root motion is scaled by the share of the window left: with a baseline
						// of 2.0 s and 0.5 s remaining the scale is 0.25, reaching 0 as the window
						// ends.
						MovementController.RootTransScale = sec / StartAutoCorrectPoseTime;
						MovementController.RootRotationScale = sec / StartAutoCorrectPoseTime;
						setupAutoCorrectPosLerp(GrappleBeaconCandidate.GameObject.Transform.Position, GrappleBeaconCandidate.GameObject.Transform.Rotation, sec);
						break;
				}
				GrappleAutoCorrectPosLerp.update();
				updateEnemyConst();
				// Handlers that set IsBeaconCorrectAutoEnd to false keep the beacon after the
				// window closes and end it in their Exit instead.
				if (IsBeaconCorrectAutoEnd && sec <= 0.0f) {
					endGrappleAutoCorrectBeacon();
				}
			}
		}

		/// <summary>
		/// For SafePosition the player is snapped exactly onto the beacon and root-motion scales go
		/// back to 1, so the lerp's final frame leaves no gap; SafeDirection only drops the beacon.
		/// </summary>
		private void endGrappleAutoCorrectBeacon()
		{
			if (GrappleBeaconAutoCorrectType == GrappleAutoCorrectType.SafePosition) {
				if (GrappleBeaconCandidate != null) {
					// Needs the candidate to still exist; the scale reset happens either way.
					GameObject.Transform.Position = GrappleBeaconCandidate.GameObject.Transform.Position;
					GameObject.Transform.Rotation = GrappleBeaconCandidate.GameObject.Transform.Rotation;
				}
				MovementController.RootTransScale = 1.0f;
				MovementController.RootRotationScale = 1.0f;
			}
			GrappleBeaconCandidate = null;
		}

		/// <summary>
		/// When the enemy is auto-constrained, it is placed on the player's Null_Offset joint after
		/// each correction, so it moves with the corrected player instead of lagging a frame.
		/// </summary>
		private void updateEnemyConst()
		{
			// Without auto-constraint the enemy is left where its own movement puts it.
			if (EnemyGrapple.isAutoConst) {
				var joint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
				if (joint != null ) {
					EnemyGrapple.GameObject.Transform.Position = joint.Position;
					EnemyGrapple.GameObject.Transform.Rotation = joint.Rotation;
				}
			}
		}

		/// <summary>
		/// The three overloads set the lerp on the player's transform toward a position and
		/// rotation, a position only, or a rotation only, over sec seconds.
		/// </summary>
		protected void setupAutoCorrectPosLerp(vec3 pos, via.Quaternion rot, float sec = 1.0f)
		{
			GrappleAutoCorrectPosLerp.set(GameObject.Transform, pos, rot, sec);
		}

		protected void setupAutoCorrectPosLerp(vec3 pos, float sec = 1.0f)
		{
			GrappleAutoCorrectPosLerp.set(GameObject.Transform, pos, sec);
		}

		protected void setupAutoCorrectPosLerp(via.Quaternion rot, float sec = 1.0f)
		{
			GrappleAutoCorrectPosLerp.set(GameObject.Transform, rot, sec);
		}

		/// <summary>
		/// Clearing is skipped when no lerp is active.
		/// </summary>
		protected void clearAutoCorrectPosLerp()
		{
			if (GrappleAutoCorrectPosLerp.IsActive) {
				GrappleAutoCorrectPosLerp.clear();
			}
		}

		private PosLerp GrappleAutoCorrectPosLerp = new PosLerp();
		private GrappleAutoCorrectType GrappleBeaconAutoCorrectType = GrappleAutoCorrectType.SafeDirection;

		#endregion AutoCorrect

		#region MotionTag

		/// <summary>
		/// Handles both throw directions; while the enemy is not auto-constrained, IsAdjust is
		/// switched back on each frame, since other handlers may have turned it off.
		/// </summary>
		protected void processThrowingToLeft(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowingToLeft);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowingToRight);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
				updateCheckHitWall(arg.LayerIndex);

				// isAutoConst is re-read every frame, so the check follows the enemy's current
				// constraint state.
				if (!EnemyGrapple.isAutoConst) {
					if (!MovementController.IsAdjust) {
						MovementController.IsAdjust = true;
					}
				}
			};

			param.Exit = (arg) => {

			};
		}

		/// <summary>
		/// Attaches the right hand to the enemy's head during this tag: Enter captures the offset,
		/// and the IK weight follows interpolation time, e.g. 0.25 gives a weight of 0.25 while
		/// blending in and 0.75 while fading out.
		/// </summary>
		public void processPushedHead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.PushedHead);

			param.Enter = (arg) => {
				startAttachHand2TargetHead();
			};

			param.Fadein = (arg) => {
			};

			param.EndFadein = (arg) => {
			};

			// Run raises the weight as the motion blends in.
			param.Run = (arg) => {
				var ratio = MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				setAttachHand2TargetHeadRatio(ratio);
			};

			// Fadeout mirrors Run, so the weight falls from 1 toward 0.
			param.Fadeout = (arg) => {
				var ratio = 1.0f - MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				setAttachHand2TargetHeadRatio(ratio);
			};

			// Weight is zeroed before the flag is cleared so the last IK pose does not stick.
			param.EndFadeout = (arg) => {
				setAttachHand2TargetHeadRatio(0.0f);
				endAttachHand2TargetHead();
			};
		}

		/// <summary>
		/// Registers the tag with callbacks that do nothing.
		/// </summary>
		public void processEmptyHand(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Hash.Tag.EmptyHand);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Turns the player toward the rush end point and slows root translation in proportion to
		/// the distance to it; Exit removes the beacon and restores the scale to 1.
		/// </summary>
		public void processFinishRush(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.FinishRush);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
				setupGrappleAutoCorrectBeacon("em2000_Battle1_RushEndPoint", GrappleAutoCorrectType.SafeDirection);
				// The distance read needs the named point to have been found by the setup call
				// above.
				var dist = via.vector.length(GameObject.Transform.Position - GrappleBeaconCandidate.GameObject.Transform.Position);
				// Scale is the distance over 10, e.g. 5 units gives 0.5 and 10 units gives full
				// speed; updateGrappleAutoCorrectBeacon does not touch RootTransScale for
				// SafeDirection.
				MovementController.RootTransScale = dist / 10;
			};

			param.Exit = (arg) => {
				endGrappleAutoCorrectBeacon();
				MovementController.RootTransScale = 1.0f;
			};
		}

		/// <summary>
		/// Moves the player onto the rush end point and keeps the beacon past the correction
		/// window, so the snap happens only in Exit.
		/// </summary>
		public void processFinishRushResist(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.FinishRushResist);

			param.Enter = (arg) => {
				setupGrappleAutoCorrectBeacon("em2000_Battle1_RushEndPoint", GrappleAutoCorrectType.SafePosition);
				// Must follow the setup call, which sets IsBeaconCorrectAutoEnd back to true.
				IsBeaconCorrectAutoEnd = false;
			};

			param.Exit = (arg) => {
				endGrappleAutoCorrectBeacon();
				MovementController.RootTransScale = 1.0f;
			};
		}

		/// <summary>
		/// Same pattern as FinishRushResist, aimed at the finish point.
		/// </summary>
		public void processFinishRushCatchKnife(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.FinishRushCatchKnife);

			param.Enter = (arg) => {
				setupGrappleAutoCorrectBeacon("em2000_Battle1_FinishPoint", GrappleAutoCorrectType.SafePosition);
				IsBeaconCorrectAutoEnd = false;
			};

			param.Exit = (arg) => {
				endGrappleAutoCorrectBeacon();
			};
		}

		public void processFinishBlow(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.FinishBlow);

			param.Enter = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Like PushedHead but attaches both hands to the enemy's knife; Enter leaves the flag off
		/// when the enemy is not holding the kitchen knife.
		/// </summary>
		public void processCatchLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.CatchLoop);

			param.Enter = (arg) => {
				startAttachHand2Knife();
			};

			param.Run = (arg) => {
				var ratio = MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				setAttachHand2KnifeRatio(ratio);
			};

			param.Fadeout = (arg) => {
				var ratio = 1.0f - MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				setAttachHand2KnifeRatio(ratio);
			};

			param.EndFadeout = (arg) => {
				setAttachHand2KnifeRatio(0.0f);
				endAttachHand2Knife();
			};
		}

		/// <summary>
		/// Ends the camera pivot rotation started by the earlier finish tags.
		/// </summary>
		public void processFinishSuccess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.FinishSuccess);

			param.Enter = (arg) => {
				PlayerCamera.endAddPivotRotation();
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Starts the camera pivot rotation for the mount sequence; the remaining mount handlers
		/// register their tags without behaviour.
		/// </summary>
		public void processMountStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.MountStart);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processMountLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.MountLoop);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// The three mount variants share one empty handler.
		/// </summary>
		public void processResistAtMount(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.Mount_v1);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.Mount_v2);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.Mount_v3);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processMountEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.MountEnd);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Lerps the player onto the mount stand-up point, hands the camera back a set number of
		/// frames before the motion ends, and ends the grapple when it does.
		/// </summary>
		public void processKickout(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.Kickout);

			param.Enter = (arg) => {
				setupGrappleAutoCorrectBeacon("em2000_Battle1_MountStandUpPoint", GrappleAutoCorrectType.SafePosition);
			};

			param.Run = (arg) => {
				// ReleaseCameraFrameBeforeEnd sets how early before the end the camera release is
				// prepared.
				if (Motion.isMotionEndWithin(ReleaseCameraFrameBeforeEnd)) {
					MyOrder.prepareToReleaseCameraFromAnimation();
				}

				// endGrapple is reached from inside Run, so the beacon is cleared both by
				// endProcess and by this handler's Exit.
				if (MotionManager.isMotionEnd(arg.LayerIndex)) {
					endGrapple();
				}
			};

			// Snaps onto the stand-up point if the beacon is still set.
			param.Exit = (arg) => {
				endGrappleAutoCorrectBeacon();
			};
		}

		/// <summary>
		/// Starts the stairs throw: both FSM flags are reset, the zone's active point becomes the
		/// stairs-end marker, and the loop is requested on this layer and on the upper layer once
		/// the start motion finishes.
		/// </summary>
		public void processThrowStairsStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsStart);

			param.Enter = (arg) => {
				MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bToThrowStairsLoop, false, arg.LayerIndexUnsigned, true);
				MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bStairsEnd, false, arg.LayerIndexUnsigned, true);
				// With no zone or no active point, StairsEndBeacon is null and checkStairsEnd
				// falls back to a raycast.
				setupGrappleAutoCorrectBeaconZone();
				StairsEndBeacon = GrappleBeaconCandidate;
			};

			param.Run = (arg) => {
				if (MotionManager.isMotionEnd(arg.LayerIndex)) {
					// The second call targets layer 4 (Layer.Upper) so the upper-body layer enters
					// its loop together with the base layer.
					MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bToThrowStairsLoop, true, arg.LayerIndexUnsigned, true);
					MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bToThrowStairsLoop, true, 4, true);	// upper
				}
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// During the loop, gravity and adjustment are off; they are restored in
		/// ThrowStairsLoopEnd's Exit.
		/// </summary>
		public void processThrowStairsLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsLoop);

			param.Enter = (arg) => {
				MovementController.IsUseGravity = false;
				MovementController.IsAdjust = false;
			};

			param.LateRun = (arg) => {
				// The loop ends when the stairs end is reached, the motion runs out, or the player
				// becomes able to cancel the action.
				if (checkStairsEnd() || MotionManager.isMotionEnd(arg.LayerIndex) || PlayerStatus.IsActionCancelable) {
					MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bStairsEnd, true, arg.LayerIndexUnsigned, true);
				}
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Detects the wall hit in two phases: when the hit-wall check first reports true the
		/// player is set falling, and once IsFall reads false again bHitWall is set and the upper
		/// layer's loop is stopped.
		/// </summary>
		public void processThrowStairsLoopEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsLoopEnd);
			// Captured by the callbacks and reset in Enter, so each entry starts at the first
			// phase.
			bool isCheckHitWallStarted = false;

			param.Enter = (arg) => {
				isCheckHitWallStarted = false;
				MotionManager.setBoolToMotionFsmVariable(GrappleBase.Hash.Fsm.bHitWall, false, arg.LayerIndexUnsigned, true);
			};

			param.Run = (arg) => {
				// Phase one waits for the sequence's hit-wall check window on this layer.
				if (!isCheckHitWallStarted) {
					if (isCheckHitWall(arg.LayerIndex)) {
						MovementController.IsFall = true;
						isCheckHitWallStarted = true;
					}
				} else if (!MovementController.IsFall) {
					via.debug.infoLine("ThrowStairs: HitWall");
					MotionManager.setBoolToMotionFsmVariable(GrappleBase.Hash.Fsm.bHitWall, true, arg.LayerIndexUnsigned, true);
					MotionManager.setBoolToMotionFsmVariable(Em2000Grapple.Hash.Fsm.bToThrowStairsLoop, false, 4, true);	// upper
				}
			};

			// Restores the movement settings the loop turned off and clears the fall flag set
			// above.
			param.Exit = (arg) => {
				MovementController.IsUseGravity = true;
				MovementController.IsAdjust = true;
				MovementController.IsFall = false;
			};
		}

		/// <summary>
		/// The upper layer's blend rate follows the interpolation time, ramping in during Run, out
		/// during Fadeout, and ending at 0.
		/// </summary>
		public void processThrowStairsLoopUpper(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsLoopUpper);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
				var ratio = MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				MotionManager.setLayerBlendRate(arg.LayerIndex, ratio);
			};

			param.Fadeout = (arg) => {
				var ratio = 1.0f - MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex);
				MotionManager.setLayerBlendRate(arg.LayerIndex, ratio);
			};

			param.EndFadeout = (arg) => {
				MotionManager.setLayerBlendRate(arg.LayerIndex, 0.0f);
			};
		}

		/// <summary>
		/// Clears bHitGround on entry, then sets it on both sides of the jack FSM when a downward
		/// ray from the left hand or left foot hits terrain, or when the motion ends without a hit.
		/// </summary>
		public void processThrowStairsHitWall(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsHitWall);

			param.Enter = (arg) => {
				setBoolToJackFsmBoth(Em2000Grapple.Hash.Fsm.bHitGround, false, 0);
			};

			param.LateRun = (arg) => {
				// Ray length is the controller radius plus 0.05, e.g. 0.3 gives 0.35, measured
				// along the player's negative Y axis.
				if (checkHitTerrain(arg.LayerIndex, HumanJoint.Hash.L_Hand, -GameObject.Transform.AxisY, CharacterController.Radius + 0.05f) ||
					checkHitTerrain(arg.LayerIndex, HumanJoint.Hash.L_Foot, -GameObject.Transform.AxisY, CharacterController.Radius + 0.05f)) {
					via.debug.infoLine("ThrowStairs: HitGround");
					setBoolToJackFsmBoth(Em2000Grapple.Hash.Fsm.bHitGround, true, 0);
				} else if (MotionManager.isMotionEnd(arg.LayerIndex)) {
					via.debug.infoLine("ThrowStairs: HitWall MotionEnd");
					setBoolToJackFsmBoth(Em2000Grapple.Hash.Fsm.bHitGround, true, 0);
				}
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Lerps the player onto the stairs stand-up point and, once the sequence flags it, moves
		/// the enemy to stand 1 unit in front of the player facing them.
		/// </summary>
		public void processThrowStairsHitGround(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ThrowStairsHitGround);

			// Guards the enemy warp so it runs once per entry into the tag.
			bool Battle1ThrowStairsWarpEnemy = false;
			param.Enter = (arg) => {
				Battle1ThrowStairsWarpEnemy = false;
				setupGrappleAutoCorrectBeacon("em2000_Battle1_ThrowStairsStandUpPoint", GrappleAutoCorrectType.SafePosition);
			};

			param.Run = (arg) => {
				if (!Battle1ThrowStairsWarpEnemy) {
					bool warpEnemy = false;
					// Only the highest-weight track is passed to the callback; the OR collects its
					// flag.
					SequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.PlayerGrappleEm2000Track>(
						arg.LayerIndex, _PlayerGrappleEm2000Track, (obj) => {
							warpEnemy |= obj.Battle1WarpEnemy;
						}
					);
					if (warpEnemy) {
						Battle1ThrowStairsWarpEnemy = true;
						// Position is set first so the rotation below is measured from the enemy's
						// new spot.
						EnemyGrapple.GameObject.Transform.Position = this.GameObject.Transform.Position + this.GameObject.Transform.AxisZ * 1.0f;
						// The enemy's yaw points from its new position back toward the player.
						EnemyGrapple.GameObject.Transform.Rotation = via.quaternion.makeRotationAxis(vec3.AxisY, MathEx.xzAngleRad(this.GameObject.Transform.Position - EnemyGrapple.GameObject.Transform.Position));
						var move = EnemyGrapple.GameObject.getComponent<MovementController>();
						if (move != null) {
							move.warp();
						}
					}
				}
			};

			param.Exit = (arg) => {
				endGrappleAutoCorrectBeacon();
			};
		}

		/// <summary>
		/// Returns true only inside the sequence's hit-wall check window and only if a terrain ray
		/// of length dist along dir from the given joint hits something.
		/// </summary>
		private bool checkHitTerrain(int layerIndex, uint checkJointHash, vec3 dir, float dist)
		{
			if (isCheckHitWall(layerIndex)) {
				var pos01 = GameObject.Transform.getJointByHash(checkJointHash).Position;
				// Translating the joint position by dir * dist gives the ray's end point.
				vec3 pos02 = via.vector.transformCoord(pos01, via.matrix.makeTranslate(dir * dist));
				if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(pos01, pos02, Collision.CollisionSystem.Filter.TerrainCheckDefault, false)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Decides whether the player has reached the top of the stairs: without a marker, a 3-unit
		/// ray backward from the head that hits nothing counts as the end; with one, the head
		/// reaching the marker's height does.
		/// </summary>
		private bool checkStairsEnd()
		{
			if (StairsEndBeacon == null) {
				var hitResult = new app.Collision.CollisionSystem.HitResult();
				var pos01 = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head).Position;
				// Backward from the head means minus the player's forward axis.
				vec3 pos02 = pos01 - GameObject.Transform.AxisZ * 3.0f;
				if (!SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(pos01, pos02, ref hitResult, Collision.CollisionSystem.Filter.TerrainCheckDefault, false)) {
					return true;
				}
			} else {
				var pos = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head).Position;
				var posStairsEnd = StairsEndBeacon.GameObject.Transform.Position;
				// Compares height only; horizontal distance to the marker is ignored.
				if (pos.y >= posStairsEnd.y) {
					return true;
				}
			}

			return false;
		}

		public void processKnifeRush2ndStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushStart2nd);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Offsets the player with a sub-adjust and forces keep-direction while the tag runs, then
		/// restores the previous keep-direction value on Exit.
		/// </summary>
		public void processKnifeRush2ndDead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushDead2nd);
			// Holds the keep-direction value from before Enter, shared by this handler's Enter and
			// Exit.
			var IsSubAdjustKeepDirection = false;

			param.Enter = (arg) => {
				MovementController.IsSubAdjust = true;
				MovementController.SubAdjustOffset = new vec3(-0.3f, 0, -0.15f);
				// The old value is saved before being forced to true so Exit can put it back.
				IsSubAdjustKeepDirection = MovementController.IsSubAdjustKeepDirection;
				MovementController.IsSubAdjustKeepDirection = true;
				PlayerCamera.endAddPivotRotation();
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
				MovementController.IsSubAdjust = false;
				MovementController.IsSubAdjustKeepDirection = IsSubAdjustKeepDirection;
			};
		}

		/// <summary>
		/// Both finishing variants only end the camera pivot rotation.
		/// </summary>
		public void processKnifeRush2ndFinish(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushFinishAxe);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushFinishBar);

			param.Enter = (arg) => {
				PlayerCamera.endAddPivotRotation();
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle2KnifeStab(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.KnifeStab);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Enables the nearby hand axe's interaction during this tag; once the player interacts,
		/// bPickAxe is set on the jack FSM, and after 5 seconds the interaction is triggered for
		/// the player every frame.
		/// </summary>
		public void processBattle2Start(MotionDelegate.AddTagHandlerParam param)
		{
			// A local function gives += and -= the same method and target, so the Exit
			// unsubscription removes the handler added in Enter.
			void onSetInteract()
			{
				setBoolToJackFsmBoth(PlayerGrappleEm2000.Hash.Param.bPickAxe, true, 0);
			}

			param.Hashes.Add(Em2000Grapple.Hash.Tag.Battle2Start);
			// Reset in Enter; accumulates frame time while the tag runs.
			var timer = 0.0f;

			param.Enter = (arg) => {
				getHandAxeInteract();
				if (HandAxeInteract != null) {
					HandAxeInteract.Enabled = true;
					HandAxeInteract.SetInteractHandler += onSetInteract;
				}
				timer = 0.0f;
			};

			param.Run = (arg) => {
				// After 5 seconds, setInteract is called on every following frame until the tag
				// exits.
				timer += via.Application.ElapsedSecond;
				if (5.0f <= timer) {
					if (HandAxeInteract != null) {
						HandAxeInteract.setInteract(GameObject);
					}
				}
			};

			// Disables the interaction and unsubscribes, so later interactions no longer set
			// bPickAxe.
			param.Exit = (arg) => {
				if (HandAxeInteract != null) {
					HandAxeInteract.Enabled = false;
					HandAxeInteract.SetInteractHandler -= onSetInteract;
				}
			};
		}

		/// <summary>
		/// When the sequence signals the pickup frame, the player takes the axe, and the HandAxe
		/// child is shown and placed at the weapon's equip offset; if the tag exits before that
		/// frame, Exit still takes the weapon.
		/// </summary>
		public void processPickAxe(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.PickAxe);

			bool isGot = false;
			param.Enter = (arg) => {
				isGot = false;
			};

			param.Run = (arg) => {
				if (!isGot) {
					// isGot limits the pickup to the first frame the sequence flag is seen.
					if (isSeqPickupAxe(arg.LayerIndex)) {
						if (HandAxeInteract != null) {
							HandAxeInteract.getWeapon(true);
						}
						// The axe is looked up as a child named HandAxe under the player.
						var axe = Util.findChild(GameObject, "HandAxe");
						if (axe != null) {
							axe.DrawSelf = true;
							var weapon = axe.getComponent<Weapon>();
							if (weapon != null) {
								// Local pose comes from the weapon's equip parameters for this
								// owner; the angle is in degrees and converted here.
								var attachParam = weapon.findEquipParam(GameObject);
								axe.Transform.LocalPosition = attachParam.Position;
								axe.Transform.LocalRotation = via.quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(attachParam.Angle));
							}
						}
						isGot = true;
					}
				}
			};

			// Event mode is switched off in either case.
			param.Exit = (arg) => {
				if (HandAxeInteract != null) {
					if (!isGot) {
						HandAxeInteract.getWeapon(true);
					}
					HandAxeInteract.IsEventMode = false;
				}
			};
		}

		/// <summary>
		/// Looks for an unowned hand axe within 3 units of the player and puts its first
		/// InteractWeapon into event mode, disabled and bound to the player; Battle2Start enables
		/// it.
		/// </summary>
		public void getHandAxeInteract()
		{
			via.GameObject handAxeObject = null;

			var handAxeList = SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(WeaponID.HandAxe), null);

			// Scans in list order and takes the first match.
			foreach (var obj in handAxeList) {
				var weapon = obj.getComponent<Weapon>();
				if (weapon != null && weapon.weaponID == WeaponID.HandAxe) {
					// Meeting a hand axe that already has an owner stops the search, leaving
					// HandAxeInteract as it was.
					if (weapon.equipOwner != null) {
						return;
					}
					float dist = MathEx.distance(obj.Transform.Position, GameObject.Transform.Position);
					// Strictly closer than 3 units.
					if (dist < 3.0f) {
						handAxeObject = obj;
						break;
					}
				}
			}

			if (handAxeObject != null) {
				// Only the first InteractWeapon under the axe object is used.
				var interacts = Util.getComponentsInChildren<InteractWeapon>(handAxeObject);
				if (interacts != null) {
					HandAxeInteract = interacts[0];
					if (HandAxeInteract != null) {
						HandAxeInteract.Enabled = false;
						HandAxeInteract.IsEventMode = true;
						HandAxeInteract.setInteract(GameObject);
					}
				}
			}
		}

		/// <summary>
		/// Reads Battle2PickupAxe from the sequence tracks on the layer; each visited track
		/// overwrites the result, so the last one decides.
		/// </summary>
		private bool isSeqPickupAxe(int layerIndex)
		{
			if (SequenceController == null) {
				return false;
			}

			var isEnable = false;
			// Unlike the warp check, which uses only the highest-weight track, this visits every
			// matching track.
			SequenceController.foreachTrackObj<app.SequenceTrackObject.PlayerGrappleEm2000Track>(
				layerIndex, _PlayerGrappleEm2000Track, (obj) => {
					isEnable = obj.Battle2PickupAxe;
				});
			return isEnable;
		}

		/// <summary>
		/// Applies a sub-adjust offset of (0,0,0.5) while the tag is active and turns it off on
		/// Exit.
		/// </summary>
		public void processChainsawBackAttack(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawBackAttack);

			param.Enter = (arg) => {
				MovementController.IsSubAdjust = true;
				MovementController.SubAdjustOffset = new vec3(0, 0, 0.5f);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
				MovementController.IsSubAdjust = false;
			};
		}

		public void processChainsawCloseRangeStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawCloseRangeStart);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processChainsawCloseRangeResist(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawCloseRangeResist);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawCloseRangeResistL);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawCloseRangeResistR);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Toggles bRushGuard on both sides of the jack FSM: it turns on when checkResistGuard
		/// succeeds and off once resisting is no longer enabled.
		/// </summary>
		public void processBattle4RushStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushStart4th);

			param.Enter = (arg) => {
				setBoolToJackFsmBoth(Em2000Grapple.Hash.MotionVar.bRushGuard, false, 0);
			};

			param.Run = (arg) => {
				// A null result means the variable is not on this layer's FSM, and the guard state
				// is left alone.
				var guardBool = MotionManager.getBoolFromMotionFsmVariable(Em2000Grapple.Hash.MotionVar.bRushGuard, arg.LayerIndexUnsigned, true);
				// Only one direction of change is tested per frame, depending on the current
				// value.
				if (guardBool != null) {
					if (guardBool.Value) {
						if (!isResistEnable(arg.LayerIndex)) {
							setBoolToJackFsmBoth(Em2000Grapple.Hash.MotionVar.bRushGuard, false, 0);
						}
					} else {
						if (checkResistGuard(arg.LayerIndex)) {
							setBoolToJackFsmBoth(Em2000Grapple.Hash.MotionVar.bRushGuard, true, 0);
						}
					}
				}
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4RushPierce(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushPierce4th);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4RushDead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushDead4th);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Ends the grapple when the finish motion completes; Exit clears the sub-adjust offset.
		/// </summary>
		public void processBattle4RushFinish(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.RushFinish4th);
			var IsSubAdjustKeepDirection = false;

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
				// Checked every Run, so endGrapple is reached on the first frame the motion
				// reports its end.
				if (MotionManager.isMotionEnd(arg.LayerIndex)) {
					endGrapple();
				}
			};

			// The offset is reset to zero as well as the flag.
			param.Exit = (arg) => {
				MovementController.SubAdjustOffset = vec3.Zero;
				MovementController.IsSubAdjust = false;
				MovementController.IsSubAdjust = IsSubAdjustKeepDirection;
			};
		}

		/// <summary>
		/// Reads Battle4CircularSawOff from every matching track on the layer; the last track
		/// visited decides.
		/// </summary>
		private bool isCircularSawOff(int layerIndex)
		{
			if (SequenceController == null) {
				return false;
			}

			bool circularSawOff = false;
			SequenceController.foreachTrackObj<app.SequenceTrackObject.PlayerGrappleEm2000Track>(
				layerIndex, _PlayerGrappleEm2000Track, (obj) => {
					circularSawOff = obj.Battle4CircularSawOff;
				});
			return circularSawOff;
		}

		/// <summary>
		/// Guard start only starts the camera pivot rotation.
		/// </summary>
		public void processChainsawGuardStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawGuardStart);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processChainsawGuardRunSlash(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawGuardRunSlash);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processChainsawMountStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawMountStart);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processChainsawMountShoot(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawMountShoot);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// The nearest-range tags are registered with callbacks that do nothing.
		/// </summary>
		public void processBattle4NearestStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestStart);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4NearestLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestLoop);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4NearestResist(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestResist);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestResistL);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestResistR);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4NearestPierce(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestPierce);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// The Run callback only queries layer 0's motion end.
		/// </summary>
		public void processBattle4NearestDead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.NearestDead);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
				MotionManager.isMotionEnd(0);
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Both run-slash outcomes start the camera pivot rotation.
		/// </summary>
		public void processChainsawRunSlash(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawRunSlashHit);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawRunSlashGuard);

			param.Enter = (arg) => {
				PlayerCamera.startAddPivotRotation(_PivotDistance);
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		/// <summary>
		/// Slash and stab starts share one handler with callbacks that do nothing.
		/// </summary>
		public void processChainsawStabStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawSlashStart);
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawStabStart);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {

			};
		}

		/// <summary>
		/// Same sub-adjust pattern as KnifeRush2ndDead, with an offset of (-0.1,0,-0.5), saving and
		/// restoring keep-direction.
		/// </summary>
		public void processChainsawStabDead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.ChainsawStabDead);
			var IsSubAdjustKeepDirection = false;

			param.Enter = (arg) => {
				MovementController.IsSubAdjust = true;
				MovementController.SubAdjustOffset = new vec3(-0.1f, 0, -0.5f);
				IsSubAdjustKeepDirection = MovementController.IsSubAdjustKeepDirection;
				MovementController.IsSubAdjustKeepDirection = true;
				PlayerCamera.endAddPivotRotation();
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
				MovementController.IsSubAdjust = false;
				MovementController.IsSubAdjustKeepDirection = IsSubAdjustKeepDirection;
			};
		}

		/// <summary>
		/// Registered with callbacks that do nothing.
		/// </summary>
		public void processBattle4Surprise(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.Surprise);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		public void processBattle4TakeShotgun(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em2000Grapple.Hash.Tag.TakeShotgun);

			param.Enter = (arg) => {
			};

			param.Run = (arg) => {
			};

			param.Exit = (arg) => {
			};
		}

		#endregion MotionTag

		/// <summary>
		/// When true, updateGrappleAutoCorrectBeacon ends the beacon itself once the window time
		/// reaches 0 or less.
		/// </summary>
		private bool IsBeaconCorrectAutoEnd = false;
		/// <summary>
		/// Window time seen on the first corrected frame, used as the divisor for the root-motion
		/// fade.
		/// </summary>
		private float StartAutoCorrectPoseTime = 0;

		/// <summary>
		/// Current and target positions from the last calcSafePosition call; the new one is the
		/// lerp target.
		/// </summary>
		private vec3 GrappleSafePositionOld;
		private vec3 GrappleSafePositionNew;
		private float GrappleSafePositionFront;
		private float GrappleSafePositionBack;
		/// <summary>
		/// Armed by startGrappleSafeDirection and cleared by endGrappleAutoCorrect.
		/// </summary>
		private bool ApplyGrappleSafeDirection = false;
		private bool ApplyGrappleSafePosition = false;
		/// <summary>
		/// True while a safe-position lerp runs; it makes the closing frame restore IsAdjust and
		/// warp.
		/// </summary>
		private bool IsSafePosLerpStarted = false;
		private Quaternion GrappleSafeDirection;
		/// <summary>
		/// A non-null value means beacon correction is active; set by the setup methods and cleared
		/// by endGrappleAutoCorrectBeacon or endProcess.
		/// </summary>
		private Em2000GrapplePoint GrappleBeaconCandidate = null;
		/// <summary>
		/// Marker for the top of the stairs, taken from the zone when the throw starts; null
		/// selects the raycast check.
		/// </summary>
		private Em2000GrapplePoint StairsEndBeacon = null;
		private IK2Bone IKHandR = null;
		private IK2Bone IKHandL = null;
		/// <summary>
		/// Hand offsets in the target's local space, captured at attach time and reapplied every
		/// frame.
		/// </summary>
		private vec3 RHandIKAttachPos;
		private Quaternion RHandIKAttachRot;
		private vec3 LHandIKAttachPos;
		private Quaternion LHandIKAttachRot;
		/// <summary>
		/// The enemy joint and knife object that the attached hands follow.
		/// </summary>
		private via.Joint TargetHeadJoint = null;
		private via.GameObject TargetKnifeObject = null;
		private bool IsAttachHand2TargetHead = false;
		private bool IsAttachHand2Knife = false;
		private Em2000GrappleZone Em2000GrappleZone = null;
		/// <summary>
		/// Pivot distance passed whenever the grapple starts the camera's added pivot rotation.
		/// </summary>
		private readonly static float _PivotDistance = 0.5f;
	}
}
