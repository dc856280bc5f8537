/*
 * Drives a character's locomotion animation. Callers register actions under tag hashes; each
 * registration pairs motion groups with a requester lambda and adds tag delegates (Enter, Run,
 * Exit) through MotionManager. A call to request() queues an action, and update() runs its
 * requester once, hands the chosen group to SmoothAnimator and records the current tag. The Run
 * delegates then turn the GameObject each frame toward moveLocalDirection, capped by
 * maxRotateSpeed, and write blend angles and move speed into the user variables of every Motion
 * registered for sync. Turns pivot near a planted toe when exactly one foot is in contact, and a
 * zigzag mode, armed anew every frame before lateUpdate clears it, alternates the strafe direction
 * across a base line on foot contacts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using via;
using via.attribute;
using via.navigation;
using via.physics;
using app.Collision;
using via.motion;
using via.userdata;

namespace app
{
    [via.attribute.UpdateOrder(-10)]
    public class BasicAnimationController : DoomsBehavior
    {
        /// <summary>
        /// Prefix placed before the text in both calcTagHash overloads, so the same text hashes
        /// differently here than it would without the prefix.
        /// </summary>
        private const string CommonTagHeader = "BasicAnim\u0008";

        private float DrawDirLength = 1.5f;

        /// <summary>
        /// Editable default turn rate in degrees per second. doAwake copies it into maxRotateSpeed,
        /// and each per-frame turn multiplies that by ElapsedSecond; for example, 100 at 1/60 s
        /// allows about 1.67 degrees per frame.
        /// </summary>
        [DataMember]
        private float DefaultMaxRotateSpeed = 100;

        private float _rootDirection;

        /// <summary>
        /// Setting a yaw in degrees also rebuilds rootDirectionVec as the Z axis of the matching Y
        /// rotation, so the two stay consistent; 0 gives the Z axis itself.
        /// </summary>
        public float rootDirection
        {
            private get
            {
                return _rootDirection;
            }
            set
            {
                _rootDirection = value;
                via.mat4 mat = via.matrix.makeRotateY(math.deg2rad(_rootDirection));
                rootDirectionVec = MathEx.getAxisZ(mat);
            }
        }

        private via.vec3 RootDirectionVec;

        /// <summary>
        /// Target facing that updateStrafeAngle turns the body toward. The getter is private, so
        /// outside code can only write it.
        /// </summary>
        public via.vec3 rootDirectionVec
        {
            private get
            {
                return RootDirectionVec;
            }
            set
            {
                RootDirectionVec = value;
                IsSetRootDirectionVec = true;
            }
        }

        private float _MoveWorldAngleY;

        /// <summary>
        /// Yaw in degrees for the desired move direction. Setting it replaces moveLocalDirection
        /// with the matching unit vector, just as rootDirection does for the facing.
        /// </summary>
        public float MoveWorldAngleY
        {
            private get
            {
                return _MoveWorldAngleY;
            }
            set
            {
                _MoveWorldAngleY = value;
                via.mat4 mat = via.matrix.makeRotateY(math.deg2rad(_MoveWorldAngleY));
                moveLocalDirection = MathEx.getAxisZ(mat);
            }
        }

        private via.vec3 MoveLocalDirection;

        /// <summary>
        /// Desired move direction. The turn and blend code treats it as a world-space vector and
        /// brings it into the object's frame through the inverse world matrix before taking its
        /// angle.
        /// </summary>
        public via.vec3 moveLocalDirection
        {
            get
            {
                return MoveLocalDirection;
            }
            set
            {
                MoveLocalDirection = value;
                IsSetMoveLocalDirection = true;
            }
        }

        /// <summary>
        /// Joint mask passed to every updateMotionForReference call that samples the root pose of a
        /// motion.
        /// </summary>
        private const uint RootJointMaskID = 50u;

        /// <summary>
        /// Weight of the toe position when pivotTurn builds its pivot point; 0.85 places the pivot
        /// 85% of the way from the object's position to the planted toe.
        /// </summary>
        private const float _PivotRatio = 0.85f;

        [via.attribute.DataMember]
        private bool IsDrawMoveRootDir = false;

        private bool IsSetMoveLocalDirection = false;
        private bool IsSetRootDirectionVec = false;

        private MotionManager MotManager;

        private bool IsStrafeFrontCycle = false;

        private bool IsStrafe = false;
        private bool IsStrafe2Idle = false;

        private bool IsOldStrafe = false;

        private bool IsPreClimbUp = false;
        private bool IsClimbUp = false;

        /// <summary>
        /// Cross-fading animator that receives every group request and foot-lock request; fetched
        /// in doAwake and used without null checks.
        /// </summary>
        private SmoothAnimator SmoothAnim;

        /// <summary>
        /// Current turn-rate cap in degrees per second. doAwake sets it from DefaultMaxRotateSpeed,
        /// and callers may change it at run time.
        /// </summary>
        public float maxRotateSpeed
        {
            private get;
            set;
        }

        public float defaultMaxRotateSpeed
        {
            get
            {
                return DefaultMaxRotateSpeed;
            }
        }
        
        private float CurrentStrafeMoveDirection = 0;

        /// <summary>
        /// Strafe move direction that updateStrafeAngle eases toward moveLocalDirection at no more
        /// than maxRotateSpeed per second, so the exported strafe blend angles change smoothly
        /// instead of jumping.
        /// </summary>
        private via.vec3 CurrentStrafeMoveDirectionVec = via.vec3.AxisZ;

        /// <summary>
        /// Pending request consumed by the next update(). request() sets one of the two and nulls
        /// the other, so only the latest call of either overload survives.
        /// </summary>
        private MotionGroupID RequestedGroup;
        private SmoothAnimator.RequestOption RequestedOption;

        /// <summary>
        /// True only during the frame in which update() carried out a request. update() clears it
        /// first, and Run delegates check it to skip turning or competing requests in that frame.
        /// </summary>
        private bool IsRequestExecuted = false;

        /// <summary>
        /// Set by Run delegates once SmoothAnimator stops executing. From then on isExecuting(uint)
        /// reports false even though currentActionTagHash may still hold the tag.
        /// </summary>
        private bool IsEndExecuting = false;

        /// <summary>
        /// Tag of the last action started through a tag request. It is cleared when a group request
        /// runs, or once SmoothAnimator no longer handles anything.
        /// </summary>
        public System.Nullable<uint> currentActionTagHash { get; private set; }

        public MotionGroupID currentGroup { get; private set; }

        /// <summary>
        /// Eased angle exported by calcForwardToMoveDeltaAngle. lateUpdate copies it into
        /// OldForwardToMoveAngle and zeroes it, so each frame steps from the previous frame's
        /// value.
        /// </summary>
        private float ForwardToMoveAngle = 0;
        private float OldForwardToMoveAngle = 0;

        private System.Nullable<uint> RequestedTagHash = null;
        /// <summary>
        /// Reused buffer that request() fills through copyTo from a caller's option;
        /// RequestedOption points at it while a request is pending.
        /// </summary>
        private SmoothAnimator.RequestOption SavedRequestedOption = new SmoothAnimator.RequestOption();

        /// <summary>
        /// Maps a tag hash to the lambda update() runs to start that action; registering the same
        /// tag again replaces the lambda.
        /// </summary>
        private Dictionary<uint, Action> CommandRequesterFromTag = new Dictionary<uint, Action>();

        /// <summary>
        /// Per-tag lists of motion-variable setters. Registering params for a tag that already has
        /// a list appends to that list rather than replacing it.
        /// </summary>
        private Dictionary<uint, List<AnimatorParamController>> AnimatorParamControllerSet = new Dictionary<uint, List<AnimatorParamController>>();

        private CharacterController CharacterController;

        /// <summary>
        /// Set by requestZigzag and cleared in lateUpdate, so zigzag stays active only while it is
        /// requested every frame.
        /// </summary>
        private bool IsRequestedZigzag = false;
        private bool IsZigzagStarted = false;
        private float ZigzagMinWidth = 0.0f;
        private float ZigzagDiffAngleFromBaseLine = 0.0f;
        /// <summary>
        /// Signed distance covered in the current leg. It grows by the frame's movement length
        /// while heading left, shrinks while heading right, and restarts at zero whenever the
        /// direction changes.
        /// </summary>
        private float ZigzagVerticalProgress = 0.0f;
        private bool IsZigzagToLeft = false;
        /// <summary>
        /// Time limit of one leg in seconds; requestZigzag always sets it to 15.
        /// </summary>
        private float ZigzagMaxSec;
        /// <summary>
        /// Foot contact flags from the previous check, used to detect the frame in which a foot
        /// first touches down.
        /// </summary>
        private bool IsOldZigzagLeftContact = false;
        private bool IsOldZigzagRightContact = false;
        private via.vec3 ZigzagBaseLineStart = via.vec3.Zero;
        private via.vec3 ZigzagBaseLineEnd = via.vec3.Zero;
        /// <summary>
        /// Pending foot-lock requests raised at each direction change and resolved in
        /// updateFootLock.
        /// </summary>
        private bool IsLeftLockStart = false;
        private bool IsRightLockStart = false;

        private via.vec3 ZigzagDestination = via.vec3.Zero;
        /// <summary>
        /// Signed lateral target that ZigzagVerticalProgress must pass before a leg may end early.
        /// </summary>
        private float ZigzagTargetVertical = 0.0f;

        /// <summary>
        /// Position at the end of the last zigzag update, used to measure movement when there is no
        /// MovementController.
        /// </summary>
        private via.vec3 ZigzagOldPosition = via.vec3.Zero;

        private TinyTimer ZigzagTimer = new TinyTimer();

        private MovementController MoveController;

        private Motion Motion;

        /// <summary>
        /// Scratch objects reused for every zigzag foot-status query and sphere cast.
        /// </summary>
        private via.motion.MotionInfo ZigzagTempMotionInfo = new via.motion.MotionInfo();
        private via.motion.AppendDataArrayInfo ZigzagTempArrayInfo = new via.motion.AppendDataArrayInfo();
        private app.Collision.CollisionSystem.HitResult ZigzagHitResult = new app.Collision.CollisionSystem.HitResult();


        /// <summary>
        /// Scratch objects for the foot-status query in turn().
        /// </summary>
        private via.motion.MotionInfo TempMotionInfo = new via.motion.MotionInfo();
        private via.motion.AppendDataArrayInfo TempFootStatusArray = new via.motion.AppendDataArrayInfo();

        /// <summary>
        /// Toe joints looked up in doStart; if either one is missing, turn() always falls back to
        /// rootTurn.
        /// </summary>
        private Joint JointToeR;
        private Joint JointToeL;

        public bool IsDebugDrawPivotTurn;
        /// <summary>
        /// IsDebugSkipPivotTurn forces turns about the root, and IsDebugPivotTurnFix makes turn()
        /// test the foot-fix bits instead of the contact bits.
        /// </summary>
        public bool IsDebugSkipPivotTurn;
        public bool IsDebugPivotTurnFix;

        /// <summary>
        /// Hashes the prefix plus the given text; use it to build tag hashes for request() and the
        /// register methods.
        /// </summary>
        public static uint calcTagHash(string str)
        {
            return via.str.makeHash(BasicAnimationController.CommonTagHeader + str);    
        }

        /// <summary>
        /// Joins the prefix, the group hash, a hyphen and the connection type's text into one
        /// string and hashes it. For example, group hash 123 gives the prefix, then 123, a hyphen
        /// and the connection type. update() uses this to auto-tag a group that was requested
        /// directly.
        /// </summary>
        public static uint calcTagHash(MotionGroupID id)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(BasicAnimationController.CommonTagHeader);
            strBuilder.Append(id.groupHash);
            strBuilder.Append("-");
            strBuilder.Append(id.connectionType);

            string tagName = strBuilder.ToString();
            
            return via.str.makeHash(tagName);
        }

        /// <summary>
        /// Queues a tag request for the next update() and drops any pending group request. A
        /// non-null option is copied into the shared buffer; null makes SmoothAnimator use its own
        /// default.
        /// </summary>
        public void request(uint tagHash, SmoothAnimator.RequestOption option = null)
        {
            RequestedTagHash = tagHash;
            RequestedGroup = null;

            if (option != null)
            {
                option.copyTo(SavedRequestedOption);
                RequestedOption = SavedRequestedOption;
            }
            else
            {
                RequestedOption = null;
            }
        }

        /// <summary>
        /// Queues a direct group request. update() tags the group first if SmoothAnimator does not
        /// yet know it, then clears currentActionTagHash because no registered action is running.
        /// </summary>
        public void request(MotionGroupID id, SmoothAnimator.RequestOption option = null)
        {
            RequestedGroup = id;
            RequestedTagHash = null;
            
            if (option != null)
            {
                option.copyTo(SavedRequestedOption);
                RequestedOption = SavedRequestedOption;
            }
            else
            {
                RequestedOption = null;
            }
        }

        /// <summary>
        /// True when the tag is the current action and no Run delegate has yet seen SmoothAnimator
        /// finish. A null current tag never equals the argument, so the result is false before any
        /// tagged action has started.
        /// </summary>
        public bool isExecuting(uint tagHash)
        {
            System.Nullable<uint> executingTagHash = currentActionTagHash;
            uint tag = tagHash;
            
            return (executingTagHash == tag && executingTagHash.HasValue && !IsEndExecuting);
        }

        /// <summary>
        /// Asks SmoothAnimator directly, so it also covers groups started through a group request
        /// that have no registered action.
        /// </summary>
        public bool isExecuting(MotionGroupID id)
        {
            return (SmoothAnim.executingGroupID == id);
        }

        /// <summary>
        /// Drops all requesters and animator params, then resets the per-action state. Delegates
        /// already added to MotionManager and tags already set on SmoothAnimator are left in place.
        /// </summary>
        public void clear()
        {
            CommandRequesterFromTag.Clear();
            AnimatorParamControllerSet.Clear();
            restart();
        }

        /// <summary>
        /// Resets the current action, strafe and climb flags and any pending request, while keeping
        /// all registrations. Zigzag, normal-move and foot-lock state are not touched.
        /// </summary>
        public void restart()
        {
            currentActionTagHash = null;
            currentGroup = null;

            IsStrafeFrontCycle = false;
            IsStrafe2Idle = false;
            IsOldStrafe = false;
            IsPreClimbUp = false;
            IsClimbUp = false;
            CurrentStrafeMoveDirection = 0;
            CurrentStrafeMoveDirectionVec = via.vec3.AxisZ;

            RequestedTagHash = null;
            RequestedGroup = null;
            RequestedOption = null;

            IsRequestExecuted = false;
            IsEndExecuting = false;
        }

        /// <summary>
        /// Arms zigzag for the current frame along the base line from start to end. minWidth is
        /// each leg's lateral offset and diffAngleFromBaseLine the leg's angle in degrees from the
        /// line. It must be called every frame, because lateUpdate disarms it.
        /// </summary>
        public void requestZigzag(via.vec3 start, via.vec3 end, float minWidth, float diffAngleFromBaseLine)
        {
            ZigzagBaseLineStart = start;
            ZigzagBaseLineEnd = end;
            IsRequestedZigzag = true;
            ZigzagMinWidth = minWidth;
            ZigzagMaxSec = 15.0f;
            ZigzagDiffAngleFromBaseLine = diffAngleFromBaseLine;
        }

        /// <summary>
        /// Called by the strafe requester and by every strafe Run. On the first armed frame it
        /// picks a side. After that it adds the frame's movement to the lateral progress and flips
        /// side when checkZigzagNeedChangeDirection agrees. When zigzag is not armed it clears the
        /// started and contact flags, so the next request starts fresh.
        /// </summary>
        private void updateZigzag()
        {
            if (IsRequestedZigzag)
            {
                if (!IsZigzagStarted)
                {
                    setNextZigzagDirection();
                }
                else
                {
                    ZigzagTimer.update();

                    // Movement this frame: the MovementController's desired delta when that
                    // component exists, otherwise the actual change in position since the last
                    // zigzag update.
                    via.vec3 deltaPosition = via.vec3.Zero;
                    if (MoveController != null)
                    {
                        deltaPosition = MoveController.DesireDeltaPosition;
                    }
                    else
                    {
                        deltaPosition = base.GameObject.Transform.Position - ZigzagOldPosition;
                    }

                    // Only the length of the movement is used, so progress assumes the character
                    // is moving along the current leg; the sign comes from the side being headed
                    // to.
                    if (IsZigzagToLeft)
                    {
                        ZigzagVerticalProgress += MathEx.length(deltaPosition);
                    }
                    else
                    {
                        ZigzagVerticalProgress -= MathEx.length(deltaPosition);
                    }

                    if (checkZigzagNeedChangeDirection())
                    {
                        setNextZigzagDirection();
                    }
                }

                // Recomputed on every armed frame, overwriting moveLocalDirection with the current
                // leg's direction.
                updateZigzagAngle();
                IsZigzagStarted = true;

                ZigzagOldPosition = base.GameObject.Transform.Position;
            }
            else
            {
                IsZigzagStarted = false;
                IsOldZigzagLeftContact = false;
                IsOldZigzagRightContact = false;
            }
        }

        /// <summary>
        /// For the first leg it chooses the side whose checked destination is farther away,
        /// choosing at random on a near tie, and targets that destination's lateral distance from
        /// the line. Later legs flip side and target the lateral distance still to cover from the
        /// current position. Every leg restarts the timer, zeroes progress and queues a foot lock
        /// for the foot on the side being left.
        /// </summary>
        private void setNextZigzagDirection()
        {
            if (!IsZigzagStarted)
            {
                // 最初の方向を決める
                via.vec3 leftDestination = calcZigzagDestination(true);
                via.vec3 rightDestination = calcZigzagDestination(false);
                
                // Squared distances are enough for comparing the two sides and avoid a square
                // root.
                float leftDiffLenSq = MathEx.lengthSq(leftDestination - base.GameObject.Transform.Position);
                float rightDiffLenSq = MathEx.lengthSq(rightDestination - base.GameObject.Transform.Position);

                // A difference within 0.001 squared units counts as a tie, and genF32 then picks
                // each side with roughly equal chance.
                if (MathEx.approximate(leftDiffLenSq, rightDiffLenSq, 0.001f))
                {
                    IsZigzagToLeft = (via.random.genF32() >= 0.5f);
                }
                else if (leftDiffLenSq > rightDiffLenSq)
                {
                    IsZigzagToLeft = true;
                }
                else
                {
                    IsZigzagToLeft = false;
                }

                if (IsZigzagToLeft)
                {
                    ZigzagTargetVertical = getVerticalFromZigzagBaseLine(leftDestination, ZigzagBaseLineStart, ZigzagBaseLineEnd);
                }
                else
                {
                    ZigzagTargetVertical = getVerticalFromZigzagBaseLine(rightDestination, ZigzagBaseLineStart, ZigzagBaseLineEnd);
                }
            }
            else
            {
                // The target becomes relative to the current lateral offset, matching progress,
                // which counts from zero again after this call.
                IsZigzagToLeft = !IsZigzagToLeft;
                via.vec3 currentDestination = calcZigzagDestination(IsZigzagToLeft);
                ZigzagTargetVertical = getVerticalFromZigzagBaseLine(currentDestination, ZigzagBaseLineStart, ZigzagBaseLineEnd);
                float currentVertical = getVerticalFromZigzagBaseLine(base.GameObject.Transform.Position, ZigzagBaseLineStart, ZigzagBaseLineEnd);
                ZigzagTargetVertical -= currentVertical;
            }

            // Counts up to ZigzagMaxSec; once it is over, the next leading-foot contact ends the
            // leg even if progress is short.
            ZigzagTimer.set(ZigzagMaxSec, false, TinyTimer.Mode.Up);
            ZigzagVerticalProgress = 0.0f;
            // Heading left queues a lock for the right foot, and heading right queues one for the
            // left foot.
            prepareFootLock(!IsZigzagToLeft);
        }

        /// <summary>
        /// A direction change may happen only on the frame the leading foot first touches down: the
        /// left foot when heading left, the right foot when heading right. It then changes if the
        /// leg timer has run out or progress has passed the target. Without foot status data it
        /// never changes, even after the timer runs out.
        /// </summary>
        private bool checkZigzagNeedChangeDirection()
        {
            System.Nullable<MotionExtraData.ContactStatus> contactStatus = MotionAppendDataUtil.getFootStatus(Motion, 0, this.ZigzagTempMotionInfo, this.ZigzagTempArrayInfo);
           
            bool isContact = false;

            if (contactStatus.HasValue)
            {
                MotionExtraData.ContactStatus status = contactStatus.Value;
                bool isLeftContact = ((status & MotionExtraData.ContactStatus.LeftLegContact) == MotionExtraData.ContactStatus.LeftLegContact);
                bool isRightContact = ((status & MotionExtraData.ContactStatus.RightLegContact) == MotionExtraData.ContactStatus.RightLegContact);

                if (IsZigzagToLeft)
                {
                    if (isLeftContact && !IsOldZigzagLeftContact)
                    {
                        isContact = true;
                    }
                }
                else
                {
                    if (isRightContact && !IsOldZigzagRightContact)
                    {
                        isContact = true;
                    }
                }

                // Stored only when foot status data exists, so contact edges are always measured
                // between frames that had data.
                IsOldZigzagLeftContact = isLeftContact;
                IsOldZigzagRightContact = isRightContact;
            }

            if (!isContact)
            {
                return false;
            }

            if (ZigzagTimer.isOver)
            {
                return true;
            }

            // For example, heading left with a target of 2.0, a left-foot contact at progress 2.1
            // ends the leg; heading right, progress must fall below the target instead.
            if (IsZigzagToLeft)
            {
                return (ZigzagVerticalProgress > ZigzagTargetVertical);
            }
            else
            {
                return (ZigzagVerticalProgress < ZigzagTargetVertical);
            }
        }

        /// <summary>
        /// Rotates the base line direction about the character's up axis by plus the leg angle for
        /// left or minus it for right, then stores the normalized result as the move direction; a
        /// 30 degree leg angle gives +30 or -30 degrees off the line.
        /// </summary>
        private void updateZigzagAngle()
        {
            float diffAngle = math.deg2rad(ZigzagDiffAngleFromBaseLine);
            if (!IsZigzagToLeft)
            {
                diffAngle = -diffAngle;
            }
            via.Quaternion qua = via.quaternion.makeRotationAxis(base.GameObject.Transform.AxisY, diffAngle);
            moveLocalDirection = MathEx.normalize(MathEx.multiplyNormal(qua, ZigzagBaseLineEnd - ZigzagBaseLineStart));
        }

        /// <summary>
        /// Signed perpendicular distance from pos to the infinite base line. It is positive when
        /// pos lies on the side that cross(up, line direction) points to and negative otherwise;
        /// for example, a point 2 units off the line on that side returns 2.
        /// </summary>
        private float getVerticalFromZigzagBaseLine(via.vec3 pos, via.vec3 baseLineStart, via.vec3 baseLineEnd)
        {
            via.vec3 posOnBaseLine = getPosOnZigzagBaseLine(pos, baseLineStart, baseLineEnd);
            via.vec3 direction = pos - posOnBaseLine;
            float dist = MathEx.length(direction);
            via.vec3 requireDirection = MathEx.normalize(baseLineEnd - baseLineStart);

            via.vec3 axisX = via.vector.cross(base.GameObject.Transform.AxisY, requireDirection);

            if (via.vector.dot(axisX, direction) >= 0.0f)
            {
                return dist;
            }
            else
            {
                return -dist;
            }
        }

        /// <summary>
        /// Projects pos onto the infinite line through baseLineStart toward baseLineEnd, so the
        /// result may lie before the start or past the end. The two end points must differ for the
        /// line to have a direction.
        /// </summary>
        private via.vec3 getPosOnZigzagBaseLine(via.vec3 pos, via.vec3 baseLineStart, via.vec3 baseLineEnd)
        {
            via.vec3 dir = baseLineEnd - baseLineStart;
            dir = MathEx.normalize(dir);
            float len = via.vector.dot(dir, pos - baseLineStart);
            return dir * len + baseLineStart;
        }

        /// <summary>
        /// Returns the world position where the next leg on the chosen side would end. A leg drifts
        /// sideways by ZigzagMinWidth at the configured angle, so its forward length is width /
        /// tan(angle); width 1 at 45 degrees gives 1 forward and 1 sideways. Once zigzag has
        /// started, the current lateral offset is added on top. Wall checks can then shorten the
        /// result or reduce it to the current position.
        /// </summary>
        private via.vec3 calcZigzagDestination(bool isLeft)
        {
            float diffAngle = ZigzagDiffAngleFromBaseLine;

            via.vec3 baseDirection =  ZigzagBaseLineEnd - ZigzagBaseLineStart;
            baseDirection = MathEx.normalize(baseDirection);

            // Basis for the leg: Y is the character's up axis, Z runs along the base line, and X
            // is perpendicular to both.
            via.mat4 mat = MathEx.makeMatrixYZ(base.GameObject.Transform.AxisY, baseDirection);
            via.vec3 axisX = MathEx.normalize(MathEx.getAxisX(mat));
            via.vec3 axisZ = MathEx.normalize(MathEx.getAxisZ(mat));

            // 最初の目的地を求める
            via.vec3 dest = axisZ * (ZigzagMinWidth / math.tanf(math.deg2rad(diffAngle)));

            if (isLeft)
            {
                dest = dest + axisX * ZigzagMinWidth;
            }
            else
            {
                dest = dest - axisX * ZigzagMinWidth;
            }

            //最初にスタートしていたら現在位置考慮してさらに目的地を求める

            if (IsZigzagStarted)
            {
                float currVertical = math.abs(getVerticalFromZigzagBaseLine(base.GameObject.Transform.Position, ZigzagBaseLineStart, ZigzagBaseLineEnd));
                // A leg that starts currVertical off the line covers currVertical plus the width
                // sideways, at the same angle, so its forward part grows in proportion.
                dest = dest + axisZ * (currVertical / math.tanf(math.deg2rad(diffAngle)));
                if (isLeft)
                {
                    dest = dest + axisX * currVertical;
                }
                else
                {
                    dest = dest - axisX * currVertical;
                }
            }

            via.vec3 goalPos = base.GameObject.Transform.Position + dest;

            // 現在地から目標に向かってスフィアキャストして、何かに当たったら戻す
            via.vec3 start = base.GameObject.Transform.Position;
            // The cast starts lifted along the up axis by the capsule radius plus 0.3 and moves
            // the whole destination offset.
            start += base.GameObject.Transform.AxisY * (CharacterController.Radius + 0.3f);
            via.vec3 goal = start + dest;

            // Stays true unless the sphere hit with no room to move; only in that case is the
            // second check below skipped.
            bool isWall = true;

            if (CollisionSystem.Instance.castSphere(
                CharacterController.Radius,
                start,
                goal,
                ref ZigzagHitResult,
                CollisionSystem.Filter.TerrainCheckDefault,
                false)
            )
            {
                via.vec3 ToHitResult = ZigzagHitResult.Position - start;
                via.vec3 normDest = MathEx.normalize(dest);
                // Distance along the move direction to the hit point minus the radius, so the
                // character stops short of contact; a hit 3 units ahead with radius 0.5 leaves
                // 2.5.
                float willMoveDist = via.vector.dot(normDest, ToHitResult) - CharacterController.Radius;

                if (willMoveDist > 0.0f)
                {
                    goalPos = base.GameObject.Transform.Position + normDest * willMoveDist;
                }
                else
                {
                    // No room at all, so the destination becomes the current position.
                    goalPos = base.GameObject.Transform.Position;
                    isWall = false;
                }
            }

            if (isWall)
            {
                //↑で冒頭の目的地よりも先の座標になっている場合があるので、改めてキャストして壁を補正
                via.vec3 start2 = goalPos;
                // A ray from the candidate back to its projection on the base line, at radius
                // height, looks for terrain between them; any hit collapses the destination to the
                // current position.
                via.vec3 goal2 = getPosOnZigzagBaseLine(goalPos, ZigzagBaseLineStart, ZigzagBaseLineEnd);
                via.vec3 addAxis = base.GameObject.Transform.AxisY * CharacterController.Radius;
                start2 = start2 + addAxis;
                goal2 = goal2 + addAxis;
                if (CollisionSystem.Instance.castRay(
                    start2,
                    goal2,
                    CollisionSystem.Filter.TerrainCheckDefault,
                    false)
                )
                {
                    goalPos = base.GameObject.Transform.Position;
                }
            }

            return goalPos;
        }

        /// <summary>
        /// Only raises a pending flag; updateFootLock in lateUpdate issues the lock once that
        /// foot's motion data reports it fixed.
        /// </summary>
        private void prepareFootLock(bool isLeftLock)
        {
            if (isLeftLock)
            {
                IsLeftLockStart = true;
            }
            else
            {
                IsRightLockStart = true;
            }
        }

        /// <summary>
        /// Resolves pending foot locks once per frame. A flag ends by requesting the lock from
        /// SmoothAnimator when the foot or toe is fixed, or is dropped when that leg loses contact
        /// first. Without zigzag, both flags are cleared.
        /// </summary>
        private void updateFootLock()
        {
            if (!IsRequestedZigzag)
            {
                IsLeftLockStart = false;
                IsRightLockStart = false;
                return;
            }

            System.Nullable<MotionExtraData.ContactStatus> contactStatus = MotionAppendDataUtil.getFootStatus(Motion, 0, this.ZigzagTempMotionInfo, this.ZigzagTempArrayInfo);
            // With no status both flags are cleared, which also keeps the checks below from
            // reading Value of an empty status.
            if (!contactStatus.HasValue)
            {
                IsLeftLockStart = false;
                IsRightLockStart = false;
            }

            if (IsLeftLockStart)
            {
                if (MotionExtraData.isFootOrToeFix(contactStatus.Value, true))
                {
                    SmoothAnim.requestFootLockForBAC(true);
                    IsLeftLockStart = false;
                }
                else if ((contactStatus.Value & MotionExtraData.ContactStatus.LeftLegContact) != MotionExtraData.ContactStatus.LeftLegContact)
                {
                    IsLeftLockStart = false;
                }
            }

            if (IsRightLockStart)
            {
                if (MotionExtraData.isFootOrToeFix(contactStatus.Value, false))
                {
                    SmoothAnim.requestFootLockForBAC(false);
                    IsRightLockStart = false;
                }
                else if ((contactStatus.Value & MotionExtraData.ContactStatus.RightLegContact) != MotionExtraData.ContactStatus.RightLegContact)
                {
                    IsRightLockStart = false;
                }
            }
        }

        /// <summary>
        /// Converts a world yaw in degrees into one relative to the object's current yaw, wrapped
        /// by normalizeDeg; 100 with the object at 30 gives 70.
        /// </summary>
        private float calcDirectionBasedOnRoot(float direction)
        {
            return MathEx.normalizeDeg(direction - math.rad2deg(base.GameObject.Transform.EulerAngle.y));
        }

        /// <summary>
        /// Brings a world direction into the object's frame and returns its XZ angle in degrees.
        /// The requesters pick their leftID groups for non-negative results.
        /// </summary>
        private float calcDirectionBasedOnRoot(via.vec3 direction)
        {
            via.vec3 localDirection = MathEx.multiplyNormal(MathEx.inverse(base.GameObject.Transform.WorldMatrix), direction);
            return MathEx.xzAngleDeg(localDirection);
        }

        /// <summary>
        /// Only warns; registration still overwrites. It logs once for the first group that already
        /// carries a SmoothAnimator tag, and again if the tag hash already has a requester.
        /// </summary>
        private void checkAlreadyRegistered(uint tagHash, params MotionGroupID[] ids)
        {
            foreach (MotionGroupID id in ids)
            {
                if (SmoothAnim.hasTag(id))
                {
                    via.debug.warningLine("SmoothAnimに設定されたタグを上書きしました。 上書きしたMotionGroupのハッシュ＝" + id.groupHash);
                    break;
                }
            }

            if (CommandRequesterFromTag.ContainsKey(tagHash))
            {
                via.debug.warningLine("BasicAnimationControllerに既に登録されたタグを再登録で上書きしました。タグのハッシュ＝" + tagHash);
            }
        }

        /// <summary>
        /// Appends a controller for each non-null param to the tag's list. Controllers are
        /// initialized when the action starts and stepped by the idle, pivot-turn, normal-move and
        /// strafe Run handlers; the attack and one-motion handlers do not call updateAnimatorParam.
        /// </summary>
        public void registerAnimatorParams(uint tagHash, params app.BasicAnimationController.AnimatorParam[] animParams)
        {
            List<AnimatorParamController> controllers;
            if (!AnimatorParamControllerSet.ContainsKey(tagHash))
            {
                controllers = new List<AnimatorParamController>();
                AnimatorParamControllerSet.Add(tagHash, controllers);
            }
            else
            {
                controllers = AnimatorParamControllerSet[tagHash];
            }

            foreach (AnimatorParam animParam in animParams)
            {
                if (animParam == null)
                {
                    continue;
                }
                controllers.Add(new AnimatorParamController(animParam));
            }            
        }

        private void initAnimatorParam(uint tagHash)
        {
            this.doSomethingWithAnimatorParamController(tagHash, (AnimatorParamController controller) =>
            {
                controller.init(MotManager);
            });
        }

        private void updateAnimatorParam(uint tagHash)
        {
            this.doSomethingWithAnimatorParamController(tagHash, (AnimatorParamController controller) => 
                { 
                    controller.update(MotManager); 
                }
            );
        }

        /// <summary>
        /// Does nothing for a tag with no registered params.
        /// </summary>
        private void doSomethingWithAnimatorParamController(uint tagHash, System.Action<AnimatorParamController> handler)
        {
            if (!AnimatorParamControllerSet.ContainsKey(tagHash))
            {
                return;
            }

            List<AnimatorParamController> controllers = this.AnimatorParamControllerSet[tagHash];
            foreach (var control in controllers)
            {
                handler(control);
            }
        }

        /// <summary>
        /// Forwards to SmoothAnimator with the pending option and returns whether it accepted;
        /// update() counts a group request as executed only when this returns true.
        /// </summary>
        private bool requestGroupOnChangingAction(MotionGroupID id)
        {
            return SmoothAnim.request(id, RequestedOption);
        }

        /// <summary>
        /// Skipped in the frame update() already carried out a request, so a Run delegate cannot
        /// replace the action that was just started.
        /// </summary>
        private void requestFromDelegate(MotionGroupID id)
        {
            if (IsRequestExecuted)
                return;
            SmoothAnim.request(id, RequestedOption);
        }
        /// <summary>
        /// Same guard as requestFromDelegate, but asks SmoothAnimator to switch into the group's
        /// loop.
        /// </summary>
        private void requestToLoopFromDelegate(MotionGroupID id)
        {
            if (IsRequestExecuted)
                return;
            SmoothAnim.requestToLoop(id, RequestedOption);
        }

        /// <summary>
        /// Copies the current transform's yaw and forward axis into rootDirection and
        /// rootDirectionVec.
        /// </summary>
        private void updatePivotTurnAngle()
        {
            via.vec3 euler = base.GameObject.Transform.EulerAngle;
            rootDirection = math.rad2deg(euler.y);
            rootDirectionVec = base.GameObject.Transform.AxisZ;
        }

        /// <summary>
        /// Optionally turns toward the move direction, then resyncs rootDirection and
        /// rootDirectionVec to the resulting transform, so updateStrafeAngle sees no pending
        /// difference afterwards.
        /// </summary>
        private void updateAngleForHoming(bool isProgramRotation)
        {
            if (isProgramRotation)
            {
                float deltaAngle = calcForwardToMoveDeltaAngle();
                turn(deltaAngle);
            }

            via.vec3 euler = base.GameObject.Transform.EulerAngle;
            rootDirection = math.rad2deg(euler.y);
            rootDirectionVec = base.GameObject.Transform.AxisZ;
        }

        /// <summary>
        /// Returns this frame's turn in radians: the angle from facing to the move direction,
        /// clamped to maxRotateSpeed * ElapsedSecond. It also eases the exported forward-to-move
        /// angle from last frame's value by the same cap; at 100 degrees per second and 1/60 s, a
        /// 45 degree gap turns about 1.67 degrees.
        /// </summary>
        private float calcForwardToMoveDeltaAngle()
        {
            float angle = calcDirectionBasedOnRoot(moveLocalDirection);

            float maxAngle = maxRotateSpeed * via.Application.ElapsedSecond;
            float diffAngle = MathEx.normalizeDeg(angle - OldForwardToMoveAngle);
            diffAngle = math.clamp(diffAngle, -maxAngle, maxAngle);
            ForwardToMoveAngle = MathEx.normalizeDeg(OldForwardToMoveAngle + diffAngle);
            setFloatBACVariable(app.BasicAnimationController.Param.ForwardToMoveAngle, ForwardToMoveAngle);

            angle = math.clamp(angle, -maxAngle, maxAngle);
            return math.deg2rad(angle);
        }

        /// <summary>
        /// Applies a yaw of deltaY radians. When exactly one foot is in contact (or fixed, with
        /// IsDebugPivotTurnFix), it rotates about a point near that toe. With both feet down,
        /// neither foot down, a missing toe joint, no foot data or IsDebugSkipPivotTurn, it uses
        /// rootTurn instead.
        /// </summary>
        private void turn(float deltaY)
        {
            if (IsDebugSkipPivotTurn)
            {
                rootTurn(base.GameObject, deltaY);
                return;
            }

            if (JointToeL == null || JointToeR == null)
            {
                rootTurn(base.GameObject, deltaY);
                return;
            }

            System.Nullable<MotionExtraData.ContactStatus> status = MotionAppendDataUtil.getFootStatus(Motion, 0, TempMotionInfo, TempFootStatusArray);
            if (!status.HasValue)
            {
                rootTurn(base.GameObject, deltaY);
                return;
            }

            MotionExtraData.ContactStatus realStatus = status.Value;

            MotionExtraData.ContactStatus bothLegBit = MotionExtraData.ContactStatus.BothLegContact;
            MotionExtraData.ContactStatus leftLegBit = MotionExtraData.ContactStatus.LeftLegContact;
            MotionExtraData.ContactStatus rightLegBit = MotionExtraData.ContactStatus.RightLegContact;

            if (IsDebugPivotTurnFix)
            {
                bothLegBit = MotionExtraData.ContactStatus.BothLegFix;
                leftLegBit = MotionExtraData.ContactStatus.LeftLegFix;
                rightLegBit = MotionExtraData.ContactStatus.RightLegFix;
            }

            // Both leg bits set or neither set both lead to a plain root turn.
            if ((realStatus & bothLegBit) == bothLegBit || (realStatus & bothLegBit) == 0)
            {
                rootTurn(base.GameObject, deltaY);
                return;
            }

            via.vec3 footPos = via.vec3.Zero;
            // Exactly one leg bit is set at this point, so footPos becomes that leg's toe.
            if ((realStatus & rightLegBit) != 0)
            {
                footPos = JointToeR.Position;
            }

            if ((realStatus & leftLegBit) != 0)
            {
                footPos = JointToeL.Position;
            }

            pivotTurn(base.GameObject, footPos, deltaY);
        }

        /// <summary>
        /// Composes a pure Y rotation of deltaY radians with the object's transform and writes the
        /// position and rotation back; unlike pivotTurn there is no pivot point.
        /// </summary>
        private void rootTurn(via.GameObject obj, float deltaY)
        {
            via.mat4 mat = via.matrix.makeRotateY(deltaY);
            via.mat4 trans = MathEx.makeMatrixTransform(obj.Transform);
            via.mat4 result = mat * trans;
            obj.Transform.Position = MathEx.getPosition(result);
            obj.Transform.Rotation = MathEx.getRotation(result);
        }

        /// <summary>
        /// Rotates the whole transform by deltaY radians about the up axis through a pivot between
        /// the object and the toe. With the position at the origin and the toe at (0.2, 0, 0.4),
        /// the pivot is (0.17, 0, 0.34).
        /// </summary>
        private void pivotTurn(via.GameObject obj, via.vec3 footPos, float deltaY)
        {
            via.vec3 pivot = footPos * _PivotRatio + obj.Transform.Position * (1.0f - _PivotRatio);
            via.mat4 aroundMat = MathEx.makeMatrixAxisAnglePosition(obj.Transform.AxisY, deltaY, pivot);

            via.mat4 trans = MathEx.makeMatrixTransform(obj.Transform);
            via.mat4 result = trans * aroundMat;

            obj.Transform.Position = MathEx.getPosition(result);
            obj.Transform.Rotation = MathEx.getRotation(result);
        }

        /// <summary>
        /// Turns the body toward rootDirectionVec by at most maxRotateSpeed * ElapsedSecond
        /// degrees, without overshooting. It eases CurrentStrafeMoveDirectionVec toward
        /// moveLocalDirection at the same rate, or snaps to it when isLerpMoveDirection is false.
        /// Finally it exports the move angle relative to the new facing as the front and back
        /// strafe blend values.
        /// </summary>
        private void updateStrafeAngle(bool isLerpMoveDirection = true, bool isUpdateTransform = true)
        {
            float angle = calcDirectionBasedOnRoot(rootDirectionVec);

            float maxAngle = maxRotateSpeed * via.Application.ElapsedSecond;

            // Limiting the step to the remaining gap prevents overshoot: a 1 degree gap with a
            // 1.67 degree step turns exactly 1 degree.
            maxAngle = math.clamp(maxAngle, 0.0f, math.abs(angle));
            if (angle < 0.0f)
            {
                maxAngle *= -1.0f;
            }

            // Only the rotation is written back; the position is left unchanged.
            if (isUpdateTransform)
            {
                via.mat4 amt = via.matrix.makeRotateY(math.deg2rad(maxAngle));

                via.mat4 mat = MathEx.makeMatrixTransform(base.GameObject.Transform);
                via.mat4 result = amt * mat;

                base.GameObject.Transform.Rotation = MathEx.getRotation(result);
            }

            if (isLerpMoveDirection)
            {
                via.vec3 axis = base.GameObject.Transform.AxisY;
                float direction = calcDirectionBasedOnRoot(moveLocalDirection);
                float oldDirection = calcDirectionBasedOnRoot(CurrentStrafeMoveDirectionVec);
                float diff = MathEx.normalizeDeg(direction - oldDirection);

                float diffMaxSec = maxRotateSpeed * via.Application.ElapsedSecond;
                diff = math.clamp(diff, -diffMaxSec, diffMaxSec);
                via.mat4 rad = MathEx.makeMatrixAxisAnglePosition(axis, math.deg2rad(diff), via.vec3.Zero);
                CurrentStrafeMoveDirectionVec = MathEx.multiplyNormal(rad, CurrentStrafeMoveDirectionVec);
            }
            else
            {
                CurrentStrafeMoveDirection = MoveWorldAngleY;
                CurrentStrafeMoveDirectionVec = moveLocalDirection;
            }
            
            // The front value is the relative angle limited to -90..90. The back value first maps
            // negative angles into 0..360 and is then limited to 90..270. So -120 gives front -90
            // and back 240, and 30 gives front 30 and back 90.
            float tmpBAC_AngleStrafe_F = calcDirectionBasedOnRoot(CurrentStrafeMoveDirectionVec);
            
            float BAC_AngleStrafe_F = tmpBAC_AngleStrafe_F;
            BAC_AngleStrafe_F = math.max(BAC_AngleStrafe_F, -90.0f);
            BAC_AngleStrafe_F = math.min(90.0f, BAC_AngleStrafe_F);

            float BAC_AngleStrafe_B = tmpBAC_AngleStrafe_F;
            if (BAC_AngleStrafe_B < 0.0f)
            {
                BAC_AngleStrafe_B += 360.0f;
            }
            BAC_AngleStrafe_B = math.max(BAC_AngleStrafe_B, 90.0f);
            BAC_AngleStrafe_B = math.min(BAC_AngleStrafe_B, 270.0f);

            setFloatBACVariable(app.BasicAnimationController.Param.AngleStrafe_F, BAC_AngleStrafe_F);
            setFloatBACVariable(app.BasicAnimationController.Param.AngleStrafe_B, BAC_AngleStrafe_B);
        }

        /// <summary>
        /// Public way to turn toward the move direction this frame and resync the root direction
        /// fields.
        /// </summary>
        public void updateHoming()
        {
            updateAngleForHoming(true);
        }

        /// <summary>
        /// Exports the unclamped angle in degrees from the current facing to moveLocalDirection.
        /// </summary>
        private void updateForwardToMoveAngle()
        {
            float angle = calcDirectionBasedOnRoot(moveLocalDirection);
            setFloatBACVariable(app.BasicAnimationController.Param.RelativeMoveAngle, angle);
        }

        /// <summary>
        /// Tags one group as an idle action. Its requester starts the group and initializes its
        /// params. The delegates below keep the params, the strafe-to-idle turning and the move
        /// speed updated while it plays.
        /// </summary>
        public void registerIdleAction(uint tagHash, MotionGroupID id)
        {
            checkAlreadyRegistered(tagHash, id);
            
            SmoothAnim.setTag(tagHash, id);
            
            CommandRequesterFromTag[tagHash] = ()=>
            {
                requestGroupOnChangingAction(id);
                this.initAnimatorParam(tagHash);
            };
            
            registerIdleActionHandler(tagHash);
        }

        private void registerIdleActionHandler(uint tagHash)
        {
            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) =>
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;
                param.Enter = (MotionDelegate.HandlerArg arg) => 
                {
                    // Records whether a strafe action exited this frame; strafe Exit sets
                    // IsOldStrafe, and lateUpdate clears it.
                    IsStrafe2Idle = IsOldStrafe;
                    this.initAnimatorParam(tagHash);
                };
                param.Run = (MotionDelegate.HandlerArg arg) => 
                {
                    this.updateAnimatorParam(tagHash);
                    // After leaving a strafe, the body keeps easing toward the strafe facing until
                    // SmoothAnimator reports isInCommonLoop.
                    if (IsStrafe2Idle && !SmoothAnim.isInCommonLoop)
                    {
                        updateStrafeAngle(true);
                    }
                    this.syncMoveSpeedVariable();
                };
                param.Exit = (MotionDelegate.HandlerArg arg) => 
                {
                };
            });
        }

        /// <summary>
        /// Registers two groups under one tag. The requester picks leftID when the move direction's
        /// angle is zero or positive and rightID otherwise, and exports that angle for the blend.
        /// The Run delegate marks the action ended once SmoothAnimator stops executing; no program
        /// rotation is applied.
        /// </summary>
        public void registerPivotTurnAction(uint tagHash, MotionGroupID leftID, MotionGroupID rightID)
        {
            checkAlreadyRegistered(tagHash, leftID, rightID);

            SmoothAnim.setTag(tagHash, leftID, rightID);

            CommandRequesterFromTag[tagHash] = ()=>
            {
                // For example, a move direction at 120 degrees picks leftID and exports 120, while
                // -15 picks rightID and exports -15.
                float direction = calcDirectionBasedOnRoot(moveLocalDirection);
                if (direction >= 0.0f)
                {
                    requestGroupOnChangingAction(leftID);
                }
                else
                {
                    requestGroupOnChangingAction(rightID);
                }

                float BAC_AnglePivotTurn = direction;

                setFloatBACVariable(app.BasicAnimationController.Param.AnglePivotTurn, BAC_AnglePivotTurn);

                updateForwardToMoveAngle();
                this.initAnimatorParam(tagHash);
            };

            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) => 
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;

                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (!SmoothAnim.isExecuting)
                    {
                        IsEndExecuting = true;
                    }

                    updateForwardToMoveAngle();
                    this.updateAnimatorParam(tagHash);
                    this.syncMoveSpeedVariable();
                };
            });
        }

        /// <summary>
        /// Samples every node of layer 0 at its end frame and keeps the one whose root ends with
        /// the smallest absolute yaw. From that node's root displacement it derives how many
        /// seconds program turning should take to reach full strength. It falls back to
        /// MaxSecIncreaseProgramTurnInfluence when no node could be sampled or the root did not
        /// move.
        /// </summary>
        private float calcSecIncreaseProgramTurnInfluence()
        {
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

            via.vec3 result = via.vec3.Zero;
            float resultEndFrame = 0.0f;
            float minAngle = 361.0f;
            foreach (via.motion.MotionNodeCtrl node in layer.RawMotionNode)
            {
                float endFrame = node.EndFrame;

                if (!MotManager.updateMotionForReference(node.MotionBankID, BankTypeForNormalMove, node.MotionID, RootJointMaskID, endFrame, null))
                {
                    via.debug.errorLine("BAC.calcSecIncreaseProgramTurnInfluence() : モーション情報の取得に失敗しました。BankID=%d BankType=%d MotionID=%d", node.MotionBankID, BankTypeForNormalMove, node.MotionID);
                }
                else
                {
                    via.vec3 pos;
                    via.Quaternion rot;
                    MotManager.getLocalPosRotForReference(RootHash, out pos, out rot);

                    float endAngle = math.rad2deg(rot.eulerAngle(via.math.RotationOrder.ZYX).y);

                    if (minAngle > math.abs(endAngle))
                    {
                        minAngle = math.abs(endAngle);
                        result = pos;
                        resultEndFrame = node.EndFrame;
                    }
                }
            }

            if (resultEndFrame <= 0.0f)
            {
                return MaxSecIncreaseProgramTurnInfluence;
            }

            float resultMove = MathEx.length(result);
            if (resultMove <= 0.0f)
            {
                return MaxSecIncreaseProgramTurnInfluence;
            }

            // Frames are taken as 60 per second, so distance per frame becomes distance per
            // second; 3 units over 60 frames gives 3.
            float performanceSec = resultMove / resultEndFrame * 60.0f;

            // Seconds needed to cover DistanceIncreaseProgramTurnInfluence at that speed: 1.5 / 3
            // gives 0.5, limited below to the maximum.
            float increaseProgramTurn = DistanceIncreaseProgramTurnInfluence / performanceSec;

            return math.min(increaseProgramTurn, MaxSecIncreaseProgramTurnInfluence);
        }

        /// <summary>
        /// Tracks, for each foot, the first step after a normal move starts, in two stages. The
        /// foot must first stop needing a lock (released), then need one again (contact). A null
        /// status advances whichever stage the foot is in.
        /// </summary>
        private void updateFootStatusOnNormalMove()
        {
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

            if (!IsRightFootReleasedAfterNormalMoveStarted)
            {
                if (!CurrentFootStatusOfNormalMove.HasValue || !isNeedFootLockOnNormalMove(CurrentFootStatusOfNormalMove.Value, false))
                {
                    IsRightFootReleasedAfterNormalMoveStarted = true;
                }
            }
            else if (!IsRightFootOfFirstStepContactOnNormalMove)
            {
                if (!CurrentFootStatusOfNormalMove.HasValue || isNeedFootLockOnNormalMove(CurrentFootStatusOfNormalMove.Value, false))
                {
                    IsRightFootOfFirstStepContactOnNormalMove = true;
                }
            }

            if (!IsLeftFootReleasedAfterNormalMoveStarted)
            {
                if (!CurrentFootStatusOfNormalMove.HasValue || !isNeedFootLockOnNormalMove(CurrentFootStatusOfNormalMove.Value, true))
                {
                    IsLeftFootReleasedAfterNormalMoveStarted = true;
                }
            }
            else if (!IsLeftFootOfFirstStepContactOnNormalMove)
            {
                if (!CurrentFootStatusOfNormalMove.HasValue || isNeedFootLockOnNormalMove(CurrentFootStatusOfNormalMove.Value, true))
                {
                    IsLeftFootOfFirstStepContactOnNormalMove = true;
                }
            }
        }

        /// <summary>
        /// Program rotation waits until the motion has begun turning by itself. Until the first
        /// step finishes and the motion's own turn ends, it also stays off while the motion can
        /// still turn toward the move direction.
        /// </summary>
        private bool checkProgramTurnEnableOnNormalMove()
        {
            if (!IsStartedTurnWithMotionOnNormalMove)
                return false;

            if (!isFirstStepFinishedOnNormalMove() || !IsFinishedTurnWithMotionOnNormalMove)
            {
                if (isTurnableToMoveDirWithMotionOnNormalMove())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Samples each node's root at the layer's current normalized time and weights the yaw by
        /// how far the blend has come in (1 - InterpolationRate). It returns true once any node
        /// reaches AngleRegardedAsTurnStarted; a root yaw of 5 at interpolation rate 0.5 counts as
        /// 2.5 and does not yet qualify.
        /// </summary>
        private bool isTurnStartedWithMotionOnNormalMove()
        {
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);
            
            float nodeNormalizedTime = layer.NormalizeTime;
            float rate = 1.0f - layer.InterpolationRate;
            rate = MathEx.clamp01(rate);

            foreach (via.motion.MotionNodeCtrl node in layer.RawMotionNode)
            {
                float currentMotionFrame = node.EndFrame * nodeNormalizedTime;

                if (!MotManager.updateMotionForReference(node.MotionBankID, BankTypeForNormalMove, node.MotionID, RootJointMaskID, currentMotionFrame, null))
                {
                    via.debug.errorLine("BAC.isTurnStartedWithMotionOnNormalMove() : モーション情報の取得に失敗しました。BankID=%d BankType=%d MotionID=%d", node.MotionBankID, BankTypeForNormalMove, node.MotionID);
                }
                else
                {
                    via.Quaternion rot = MotManager.getLocalRotForReference(RootHash);
                    float angle = math.rad2deg(rot.eulerAngle(via.math.RotationOrder.ZYX).y) * rate;
                    if (math.abs(angle) >= AngleRegardedAsTurnStarted)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Measures the move direction against the facing recorded when the move started. On the
        /// same side as the chosen turn it is always reachable. On the opposite side it is
        /// reachable only if the turn blend angle already passed 90 degrees that way.
        /// </summary>
        private bool isTurnableToMoveDirWithMotionOnNormalMove()
        {
            float angle = calcMoveAngleOnNormalMove(WorldMatOnNormalMoveStarted);

            if (IsLeftTurnOnNormalMove)
            {
                if (angle < 0.0f)
                {
                    if (CurrentTurnAngleForNormalMove > 90.0f)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (angle > 0.0f)
                {
                    if (CurrentTurnAngleForNormalMove < -90.0f)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The first step is done once either foot has completed its release-then-contact sequence.
        /// </summary>
        private bool isFirstStepFinishedOnNormalMove()
        {
            if (IsRightFootReleasedAfterNormalMoveStarted && IsRightFootOfFirstStepContactOnNormalMove)
            {
                return true;
            }
            else if (IsLeftFootReleasedAfterNormalMoveStarted && IsLeftFootOfFirstStepContactOnNormalMove)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true unconditionally, so adjustBlendOnNormalMove runs whenever program rotation
        /// is off.
        /// </summary>
        private bool checkBlendAdjustableOnNormalMove()
        {
            return true;
        }

        /// <summary>
        /// Re-exports the turn blend angle from the move direction relative to the start facing. If
        /// the direction has crossed to the side opposite the chosen turn, the angle snaps to 180
        /// (or -180 for right turns) when the blend already passed 90, and to 0 otherwise. For
        /// example, a left turn blended at 120 with the move now at -170 becomes 180.
        /// </summary>
        private void adjustBlendOnNormalMove()
        {
            float angle = calcMoveAngleOnNormalMove(WorldMatOnNormalMoveStarted);

            if (IsLeftTurnOnNormalMove)
            {
                if (angle < 0.0f)
                {
                    if (CurrentTurnAngleForNormalMove > 90.0f)
                    {
                        angle = 180.0f;
                    }
                    else
                    {
                        angle = 0.0f;
                    }
                }
            }
            else
            {
                if (angle > 0.0f)
                {
                    if (CurrentTurnAngleForNormalMove < -90.0f)
                    {
                        angle = -180.0f;
                    }
                    else
                    {
                        angle = 0.0f;
                    }
                }
            }

            setAngleForBlendOnNormalMove(angle);
        }

        /// <summary>
        /// Scales the motion's own root rotation so the body faces the move direction when the
        /// motion's turn finishes. It samples the root one step back, now and at the end, then
        /// turns by nowAngle * (rotAngle / lastAngle) - nowAngle, the extra needed beyond the
        /// motion's own rotation. With 90 degrees of motion turn left and a target at 120, each
        /// step gets a third more.
        /// </summary>
        private void updateAngleWithRotationScaling()
        {
            float maxAngle = maxRotateSpeed;
            
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

            float rate = 1.0f - layer.InterpolationRate;
            rate = MathEx.clamp01(rate);

            // The earlier sample point lies DeltaTime before the layer's current frame and never
            // before frame 0.
            float oldFrame = layer.Frame - via.Application.DeltaTime;
            oldFrame = math.max(0.0f, oldFrame);
            if (!MotManager.updateMotionForReference(layer.MotionBankID, BankTypeForNormalMove, layer.MotionID, RootJointMaskID, oldFrame, null))
            {
                via.debug.errorLine(base.GameObject, "BAC.updateAngleWithRotationScaling() : モーション情報の取得に失敗しました。 BankID=%d BankType=%d MotionID=%d", layer.MotionBankID, BankTypeForNormalMove, layer.MotionID);
                return;
            }

            via.Quaternion oldRot = MotManager.getLocalRotForReference(RootHash);

            MotManager.updateMotionForReference(layer.MotionBankID, BankTypeForNormalMove, layer.MotionID, RootJointMaskID, layer.Frame, null);
            via.Quaternion rot = MotManager.getLocalRotForReference(RootHash);

            MotManager.updateMotionForReference(layer.MotionBankID, BankTypeForNormalMove, layer.MotionID, RootJointMaskID, layer.EndFrame, null);
            via.Quaternion lastRot = MotManager.getLocalRotForReference(RootHash);

            via.Quaternion moved = rot * MathEx.inverse(oldRot);
            float nowAngle = math.rad2deg(moved.eulerAngle(via.math.RotationOrder.ZYX).y) * rate;
            via.Quaternion lastMoved = lastRot * MathEx.inverse(oldRot);
            float lastAngle = math.rad2deg(lastMoved.eulerAngle(via.math.RotationOrder.ZYX).y);

            // Less than 0.1 degrees of remaining motion yaw marks the motion's turn as finished,
            // which lets checkProgramTurnEnableOnNormalMove enable program rotation.
            if (MathEx.approximate(math.abs(lastAngle), 0.0f, 0.1f))
            {
                IsFinishedTurnWithMotionOnNormalMove = true;
            }

            float deltaAngle = maxAngle * via.Application.ElapsedSecond;
            float ret = deltaAngle;

            float rotAngle = calcMoveAngleOnNormalMove(base.GameObject.Transform.WorldMatrix);
            float startMoveAngle = calcMoveAngleOnNormalMove(WorldMatOnNormalMoveStarted);
            
            // With no remaining motion turn there is nothing to scale, and the division by
            // lastAngle below is avoided.
            if (MathEx.approximate(lastAngle, 0.0f, 0.0001f))
            {
                ret = 0.0f;
            }
            else if (IsLeftTurnOnNormalMove)
            {
                if (rotAngle >= 0.0f)
                {
                    float temp = rotAngle / lastAngle;

                    float temp2 = nowAngle * temp;

                    ret = MathEx.normalizeDeg(temp2 - nowAngle);
                }
                else if (startMoveAngle < 0.0f && CurrentTurnAngleForNormalMove > 90.0f)
                {
                    float temp = rotAngle + 360.0f;
                    float temp2 = temp / lastAngle;
                    float temp3 = nowAngle * temp2;
                    ret = MathEx.normalizeDeg(temp3 - nowAngle);
                    if (ret < 0.0f)
                        ret = -nowAngle;
                }
                else
                {
                    ret = -nowAngle;
                }

                // A left turn never adds more than the per-frame cap; right turns mirror this with
                // math.max below.
                ret = math.min(deltaAngle, ret);
            }
            else
            {
                if (rotAngle < 0.0f)
                {
                    float temp = rotAngle / lastAngle;

                    float temp2 = nowAngle * temp;

                    ret = MathEx.normalizeDeg(temp2 - nowAngle);
                }
                else if (startMoveAngle > 0.0f && CurrentTurnAngleForNormalMove < -90.0f)
                {
                    // Mirror of the left-turn wrap: subtracting 360 makes 170 into -190 so the
                    // right turn continues past 180.
                    float temp = rotAngle - 360.0f;
                    float temp2 = temp / lastAngle;
                    float temp3 = nowAngle * temp2;
                    ret = MathEx.normalizeDeg(temp3 - nowAngle);
                    if (ret > 0.0f)
                        ret = -nowAngle;
                }
                else
                {
                    ret = -nowAngle;
                }

                ret = math.max(-deltaAngle, ret);
            }

            turn(math.deg2rad(ret));
        }

        /// <summary>
        /// When program rotation is on, its strength ramps from 0 to 1 over
        /// SecIncreaseProgramTurnInfluence seconds. This step's root yaw from the motion is
        /// subtracted, and the rest turns toward the move direction without passing it. The root
        /// direction fields are resynced either way.
        /// </summary>
        private void updateAngleForNormalMove(bool isProgramRotation)
        {
            if (isProgramRotation)
            {
                // With a ramp time of 0.5 s at 1/60 s per frame, the rate reaches 1 after 30
                // frames and then stays there.
                CurrentProgramTurnSepedRate += via.Application.ElapsedSecond / SecIncreaseProgramTurnInfluence;
                CurrentProgramTurnSepedRate = math.min(CurrentProgramTurnSepedRate, 1.0f);
                float maxAngle = CurrentProgramTurnSepedRate * maxRotateSpeed;

                via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

                float rate = 1.0f - layer.InterpolationRate;
                rate = MathEx.clamp01(rate);

                float oldFrame = layer.Frame - via.Application.DeltaTime;
                oldFrame = math.max(0.0f, oldFrame);
                if (!MotManager.updateMotionForReference(layer.MotionBankID, BankTypeForNormalMove, layer.MotionID, RootJointMaskID, oldFrame, null))
                {
                    via.debug.errorLine(base.GameObject, "BAC.updateAngleForNormalMove() : モーション情報の取得に失敗しました。 BankID=%d BankType=%d MotionID=%d", layer.MotionBankID, BankTypeForNormalMove, layer.MotionID);
                    return;
                }
                via.Quaternion oldRot = MotManager.getLocalRotForReference(RootHash);

                MotManager.updateMotionForReference(layer.MotionBankID, BankTypeForNormalMove, layer.MotionID, RootJointMaskID, layer.Frame, null);
                via.Quaternion rot = MotManager.getLocalRotForReference(RootHash);

                via.Quaternion moved = rot * MathEx.inverse(oldRot);
                float addAngle = math.rad2deg(moved.eulerAngle(via.math.RotationOrder.ZYX).y) * rate;

                float deltaAngle = maxAngle * via.Application.ElapsedSecond;

                float rotAngle = calcMoveAngleOnNormalMove(base.GameObject.Transform.WorldMatrix);
                // Move target on the positive side: step forward by the cap minus the motion's own
                // yaw, but never beyond the target angle.
                if (rotAngle >= 0)
                {
                    deltaAngle = MathEx.normalizeDeg(deltaAngle - addAngle);
                    deltaAngle = math.min(rotAngle, deltaAngle);
                }
                else
                {
                    deltaAngle *= -1;
                    deltaAngle = MathEx.normalizeDeg(deltaAngle - addAngle);
                    deltaAngle = math.max(rotAngle, deltaAngle);
                }

                turn(math.deg2rad(deltaAngle));
            }

            via.vec3 euler = base.GameObject.Transform.EulerAngle;
            rootDirection = math.rad2deg(euler.y);
            rootDirectionVec = base.GameObject.Transform.AxisZ;
        }

        /// <summary>
        /// Angle in degrees of moveLocalDirection within baseMat's frame; passing the start matrix
        /// measures it against the facing the move began with.
        /// </summary>
        float calcMoveAngleOnNormalMove(via.mat4 baseMat)
        {
            vec3 moveLocal = MathEx.multiplyNormal(MathEx.inverse(baseMat), moveLocalDirection);

            return MathEx.xzAngleDeg(moveLocal);
        }

        /// <summary>
        /// Exports the turn blend angle and keeps a copy, because the later side checks compare
        /// against the last exported value.
        /// </summary>
        void setAngleForBlendOnNormalMove(float angle)
        {
            setFloatBACVariable(app.BasicAnimationController.Param.AngleTurnStart, angle);
            CurrentTurnAngleForNormalMove = angle;
        }

        /// <summary>
        /// Registers a turning start-move action with left and right groups. Enter chooses a mode.
        /// If no node's root turns at least 3 degrees by its end, program rotation starts after the
        /// timer. Otherwise the motion turns first and program rotation takes over once the first
        /// step and the motion's turn allow it. Run applies the rotation every frame except the one
        /// in which a request executed.
        /// </summary>
        public void registerNormalMoveAction(uint tagHash, MotionGroupID leftID, MotionGroupID rightID)
        {
            // A duration of zero seconds is the delay used by the fixed-time mode.
            TimerOnNormalMoveAction.set(0.0f, false, TinyTimer.Mode.Up);

            checkAlreadyRegistered(tagHash, leftID, rightID);

            SmoothAnim.setTag(tagHash, leftID, rightID);

            CommandRequesterFromTag[tagHash] = () =>
            {
                resetParamsOfNormalMoveAction();

                // Start facing against which all later side checks in this move are measured.
                WorldMatOnNormalMoveStarted = base.GameObject.Transform.WorldMatrix;

                float direction = calcDirectionBasedOnRoot(moveLocalDirection);
                if (direction >= 0.0f)
                {
                    requestGroupOnChangingAction(leftID);
                    IsLeftTurnOnNormalMove = true;
                }
                else
                {
                    requestGroupOnChangingAction(rightID);
                    IsLeftTurnOnNormalMove = false;
                }

                this.initAnimatorParam(tagHash);

                // Inside the common loop the turn blend angle is left unchanged.
                if (!SmoothAnim.isInCommonLoop)
                {
                    float adjustedAngle = direction;
                    if (IsLeftTurnOnNormalMove && adjustedAngle < 0.0f)
                    {
                        adjustedAngle = 180.0f;
                    }
                    setAngleForBlendOnNormalMove(adjustedAngle);
                }
                
                updateForwardToMoveAngle();
            };

            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) =>
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;

                param.Enter = (MotionDelegate.HandlerArg arg) =>
                {
                    TimerOnNormalMoveAction.reset();

                    bool isTurnWithMotion = false;
                    float secIncreaseProgramTurn = 0;
                    processForNormalMoveWithTurn(out isTurnWithMotion, out secIncreaseProgramTurn);

                    // No motion turn found means program rotation starts from the timer rather
                    // than waiting for the motion.
                    IsProgramTurnStartAfterFixedTimeOnNormalMove = !isTurnWithMotion;
                    SecIncreaseProgramTurnInfluence = secIncreaseProgramTurn;
                };

                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (!IsStartedTurnWithMotionOnNormalMove)
                    {
                        IsStartedTurnWithMotionOnNormalMove = isTurnStartedWithMotionOnNormalMove();
                    }

                    TimerOnNormalMoveAction.update();

                    bool isProgramTurn = false;

                    // In the common loop the strafe front angle is zeroed and program rotation
                    // always runs.
                    if (SmoothAnim.isInCommonLoop)
                    {
                        setFloatBACVariable(app.BasicAnimationController.Param.AngleStrafe_F, 0);
                        isProgramTurn = true;
                    }
                    else if (IsProgramTurnStartAfterFixedTimeOnNormalMove)
                    {
                        if (TimerOnNormalMoveAction.isOver)
                        {
                            isProgramTurn = true;
                        }
                    }
                    else
                    {
                        updateFootStatusOnNormalMove();

                        if (checkProgramTurnEnableOnNormalMove())
                        {
                            isProgramTurn = true;
                        }
                        else
                        {
                            // Reset the ramp so that program rotation starts again from zero
                            // strength when it is next enabled.
                            CurrentProgramTurnSepedRate = 0.0f;

                            if (checkBlendAdjustableOnNormalMove())
                            {
                                adjustBlendOnNormalMove();
                            }

                            updateAngleWithRotationScaling();
                        }
                    }

                    updateAnimatorParam(tagHash);

                    // Skip turning in the frame a new request started, so the new action's
                    // requester sets the facing state.
                    if (IsRequestExecuted == false)
                    {
                        updateAngleForNormalMove(isProgramTurn);
                    }

                    updateForwardToMoveAngle();
                    this.syncMoveSpeedVariable();
                };
            });
        }

        /// <summary>
        /// Samples each node's root at its end frame. It reports a motion turn if any node ends
        /// turned at least AngleRegardedAsTurnStarted, and derives the ramp time from the
        /// least-turning node's displacement. A node moving 3 units over 60 frames gives 3 per
        /// second and 1.5 / 3 = 0.5 s.
        /// </summary>
        private void processForNormalMoveWithTurn(out bool isTurnWithMotion, out float secIncreaseProgramTurn)
        {
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

            via.vec3 resultPos = via.vec3.Zero;
            float resultEndFrame = 0.0f;
            // Above any absolute yaw, so the first node sampled successfully always becomes the
            // candidate.
            float minAngle = 361.0f;
            isTurnWithMotion = false;

            foreach (via.motion.MotionNodeCtrl node in layer.RawMotionNode)
            {
                float endFrame = node.EndFrame;

                if (!MotManager.updateMotionForReference(node.MotionBankID, BankTypeForNormalMove, node.MotionID, RootJointMaskID, endFrame, null))
                {
                    via.debug.errorLine("BAC.isTurnWithMotionOnNormalMove() : モーション情報の取得に失敗しました。BankID=%d BankType=%d MotionID=%d", node.MotionBankID, BankTypeForNormalMove, node.MotionID);
                }
                else
                {
                    via.vec3 pos;
                    via.Quaternion rot;
                    MotManager.getLocalPosRotForReference(RootHash, out pos, out rot);

                    float endAngle = math.rad2deg(rot.eulerAngle(via.math.RotationOrder.ZYX).y);
                    if (math.abs(endAngle) >= AngleRegardedAsTurnStarted)
                    {
                        isTurnWithMotion = true;
                    }

                    if (minAngle > math.abs(endAngle))
                    {
                        minAngle = math.abs(endAngle);
                        resultPos = pos;
                        resultEndFrame = node.EndFrame;
                    }
                }
            }

            if (resultEndFrame <= 0.0f)
            {
                secIncreaseProgramTurn = MaxSecIncreaseProgramTurnInfluence;
                return;
            }

            float resultMove = MathEx.length(resultPos);
            if (resultMove <= 0.0f)
            {
                secIncreaseProgramTurn = MaxSecIncreaseProgramTurnInfluence;
                return;
            }

            float performanceSec = resultMove / resultEndFrame * 60.0f;

            float increaseProgramTurn = DistanceIncreaseProgramTurnInfluence / performanceSec;

            secIncreaseProgramTurn = math.min(increaseProgramTurn, MaxSecIncreaseProgramTurnInfluence);
        }

        /// <summary>
        /// Copies the move speed variable from the first registered Motion (normally the one
        /// doAwake added) into every registered Motion. It does nothing when the list is empty, the
        /// hub is missing or the variable does not exist.
        /// </summary>
        private void syncMoveSpeedVariable()
        {
            if (MotionsForSyncBACVariables.Count == 0)
            {
                return;
            }

            via.motion.Motion motion = MotionsForSyncBACVariables[0];
            via.userdata.UserVariablesHub variablesHub = motion.VariablesHub;
            if (variablesHub == null)
            {
                return;
            }

            via.userdata.Variable variable = variablesHub.findVariable(app.BasicAnimationController.Param.MoveSpeed);
            if (variable != null)
            {
                setFloatBACVariable(app.BasicAnimationController.Param.MoveSpeed, variable.F32);
            }
        }

        /// <summary>
        /// Normal-move logic treats a fixed foot or toe as one that needs a lock.
        /// </summary>
        private bool isNeedFootLockOnNormalMove(MotionExtraData.ContactStatus status, bool isLeft)
        {
            return MotionExtraData.isFootOrToeFix(status, isLeft);
        }

        /// <summary>
        /// The same 3 degree root-yaw test as isTurnStartedWithMotionOnNormalMove, but without
        /// blend weighting, at the current time or, with isEndFrame, at each node's end.
        /// </summary>
        private bool isTurnWithMotionOnNormalMove(bool isEndFrame)
        {
            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, 0);

            float nodeNormalizedTime = layer.NormalizeTime;
            if (isEndFrame)
            {
                nodeNormalizedTime = 1.0f;
            }

            foreach (via.motion.MotionNodeCtrl node in layer.RawMotionNode)
            {
                float currentMotionFrame = node.EndFrame * nodeNormalizedTime;
                
                if (!MotManager.updateMotionForReference(node.MotionBankID, BankTypeForNormalMove, node.MotionID, RootJointMaskID, currentMotionFrame, null))
                {
                    via.debug.errorLine("BAC.isTurnWithMotionOnNormalMove() : モーション情報の取得に失敗しました。BankID=%d BankType=%d MotionID=%d", node.MotionBankID, BankTypeForNormalMove, node.MotionID);
                }
                else
                {
                    via.Quaternion rot = MotManager.getLocalRotForReference(RootHash);
                    float angle = math.rad2deg(rot.eulerAngle(via.math.RotationOrder.ZYX).y);
                    if (math.abs(angle) >= AngleRegardedAsTurnStarted)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Registers four strafe cycles. The requester resets zigzag edge detection, runs one
        /// zigzag step, then picks front cycles for move angles within 90 degrees of facing and
        /// back cycles otherwise. It uses the left variants for non-negative angles or when
        /// rightFrontCycle is null. Run keeps zigzag going, switches between front and back, and
        /// updates facing, blend angles and move speed.
        /// </summary>
        public void registerStrafeAction(uint tagHash, MotionGroupID leftFrontCycle, MotionGroupID rightFrontCycle, MotionGroupID leftBackCycle, MotionGroupID rightBackCycle)
        {
            checkAlreadyRegistered(tagHash, leftFrontCycle, rightFrontCycle, leftBackCycle, rightBackCycle);

            SmoothAnim.setTag(tagHash, leftFrontCycle, rightFrontCycle, leftBackCycle, rightBackCycle);
            
            CommandRequesterFromTag[tagHash] = ()=>
            {
                IsZigzagStarted = false;
                IsOldZigzagLeftContact = false;
                IsOldZigzagRightContact = false;

                IsStrafe = true;

                updateZigzag();

                float direction = calcDirectionBasedOnRoot(moveLocalDirection);
                // A null rightFrontCycle makes every choice use the left variants, including the
                // back cycle.
                bool useLeft = (direction >= 0.0f || rightFrontCycle == null);   
                
                if (math.abs(direction) <= 90.0f)
                {
                    if (useLeft)
                    {
                        requestGroupOnChangingAction(leftFrontCycle);
                    }
                    else
                    {
                        requestGroupOnChangingAction(rightFrontCycle);
                    }
                    IsStrafeFrontCycle = true;
                }
                else
                {
                    if (useLeft)
                    {
                        requestGroupOnChangingAction(leftBackCycle);
                    }
                    else
                    {
                        requestGroupOnChangingAction(rightBackCycle);
                    }
                    IsStrafeFrontCycle = false;
                }
                this.initAnimatorParam(tagHash);
                updateStrafeAngle(false, false);
                updateForwardToMoveAngle();
            };

            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) => 
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;

                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    updateZigzag();

                    float direction = calcDirectionBasedOnRoot(moveLocalDirection);
                    bool useLeft = (direction >= 0.0f || rightFrontCycle == null);

                    bool isOutOfStrafeArea = false;
                    if (!SmoothAnim.isInCommonLoop)
                    {
                        // Outside the common loop a switch needs the angle 10 degrees past the 90
                        // degree boundary: front cycles leave beyond 100 and back cycles below 80.
                        // This keeps the choice from flipping back and forth near 90.
                        const float buttefly_area = 10.0f;
                        float diffStrafeEnd = math.abs(direction) - 90.0f;
                        if (IsStrafeFrontCycle)
                        {
                            if (diffStrafeEnd > buttefly_area)
                            {
                                isOutOfStrafeArea = true;
                            }
                        }
                        else if (diffStrafeEnd < -buttefly_area)
                        {
                            isOutOfStrafeArea = true;
                        }
                    }

                    // Switches are issued only while SmoothAnimator has no pending request, so at
                    // most one is queued at a time.
                    if (!SmoothAnim.hasRequest)
                    {
                        if (!SmoothAnim.isInCommonLoop)
                        {
                            if (isOutOfStrafeArea)
                            {
                                if (math.abs(direction) > 90.0f)
                                {
                                    if (useLeft)
                                    {
                                        requestToLoopFromDelegate(leftBackCycle);
                                    }
                                    else
                                    {
                                        requestToLoopFromDelegate(rightBackCycle);
                                    }
                                    IsStrafeFrontCycle = false;
                                }
                                else
                                {
                                    if (useLeft)
                                    {
                                        requestToLoopFromDelegate(leftFrontCycle);
                                    }
                                    else
                                    {
                                        requestToLoopFromDelegate(rightFrontCycle);
                                    }
                                    IsStrafeFrontCycle = true;
                                }
                            }
                        }
                        else
                        {
                            // Inside the common loop the switch happens exactly at 90 degrees, as
                            // a normal request rather than a loop request.
                            if (IsStrafeFrontCycle)
                            {
                                if (math.abs(direction) > 90.0f)
                                {
                                    if (useLeft)
                                    {
                                        requestFromDelegate(leftBackCycle);
                                    }
                                    else
                                    {
                                        requestFromDelegate(rightBackCycle);
                                    }
                                    IsStrafeFrontCycle = false;
                                }
                            }
                            else
                            {
                                if (math.abs(direction) < 90.0f)
                                {
                                    if (useLeft)
                                    {
                                        requestFromDelegate(leftFrontCycle);
                                    }
                                    else
                                    {
                                        requestFromDelegate(rightFrontCycle);
                                    }
                                    IsStrafeFrontCycle = true;
                                }
                            }                            
                        }
                    }

                    updateAnimatorParam(tagHash);
                    
                    updateStrafeAngle();
                    updateForwardToMoveAngle();
                    this.syncMoveSpeedVariable();
                };

                // Marks that strafe just ended, so an idle action entered this frame keeps turning
                // toward the strafe facing.
                param.Exit = (MotionDelegate.HandlerArg arg) =>
                {
                    IsOldStrafe = true;
                };

                // LateEnter and LateExit bracket IsStrafe to the time this tag is active.
                param.LateEnter = (MotionDelegate.HandlerArg arg) =>
                {
                    IsStrafe = true;
                };

                param.LateExit = (MotionDelegate.HandlerArg arg) =>
                {
                    IsStrafe = false;
                };
            });
        }

        /// <summary>
        /// Single-group action whose Run turns toward the move direction each frame, except in a
        /// frame where a request executed, and marks the action ended once SmoothAnimator stops
        /// executing.
        /// </summary>
        public void registerAttackAction(uint tagHash, MotionGroupID id)
        {
            checkAlreadyRegistered(tagHash, id);

            SmoothAnim.setTag(tagHash, id);

            CommandRequesterFromTag[tagHash] = ()=>
            {
                requestGroupOnChangingAction(id);
                this.initAnimatorParam(tagHash);
                updateForwardToMoveAngle();
            };

            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) =>
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;

                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (!SmoothAnim.isExecuting)
                    {
                        IsEndExecuting = true;
                    }

                    if (!IsRequestExecuted)
                    {
                        updateAngleForHoming(true);
                    }

                    updateForwardToMoveAngle();
                    this.syncMoveSpeedVariable();
                };
            });
        }

        /// <summary>
        /// Same as the attack action except that Run applies no turning.
        /// </summary>
        public void registerOneMotionAction(uint tagHash, MotionGroupID id)
        {
            checkAlreadyRegistered(tagHash, id);

            SmoothAnim.setTag(tagHash, id);

            CommandRequesterFromTag[tagHash] = ()=>
            {
                requestGroupOnChangingAction(id);
                this.initAnimatorParam(tagHash);
                updateForwardToMoveAngle();
            };

            MotManager.addOwnerDelegates((MotionDelegate.AddTagHandlerParam param) =>
            {
                param.Hashes.Add(tagHash);
                param.Priority = MotionDelegate.Priority.Low;

                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (!SmoothAnim.isExecuting)
                    {
                        IsEndExecuting = true;
                    }

                    updateForwardToMoveAngle();
                    this.syncMoveSpeedVariable();
                };
            });
        }

        /// <summary>
        /// Hashes of the blend variable names written into registered Motions through
        /// setFloatBACVariable; a Motion whose hub lacks one of them is skipped.
        /// </summary>
        public class Param
        {
            public static readonly uint AngleStrafe_F = via.str.makeHash("BAC_AngleStrafe_F");
            public static readonly uint AngleStrafe_B = via.str.makeHash("BAC_AngleStrafe_B");
            public static readonly uint AngleTurnStart = via.str.makeHash("BAC_AngleTurnStart");
            public static readonly uint AnglePivotTurn = via.str.makeHash("BAC_AnglePivotTurn");
            public static readonly uint MoveSpeed = via.str.makeHash("BAC_MoveSpeed");
            public static readonly uint ForwardToMoveAngle = via.str.makeHash("BAC_ForwardToMoveAngle");
            public static readonly uint RelativeMoveAngle = via.str.makeHash("BAC_RelativeMoveAngle");
        }

        /// <summary>
        /// One motion-variable value applied when an action starts. Int and Bool values are set at
        /// once. A Float with sec greater than 0 blends over sec seconds; otherwise it too is set
        /// at once. Bool stores 1 or 0 and is written back as value &gt; 0.
        /// </summary>
        public class AnimatorParam
        {
            public enum ParamType
            {
                Int = 0,
                Float = 1,
                Bool = 2,
            }

            public static readonly float DefaultSec = 0.5f;

            public ParamType type { get; private set; }

            public uint hash { get; private set; }

            public float value { get; private set; }

            public float sec { get; private set; }

            public AnimatorParam(string name, int argValue)
                : this(via.str.makeHash(name), argValue)
            {
            }

            public AnimatorParam(uint argHash, int argValue)
            {
                type = ParamType.Int;
                hash = argHash;
                value = argValue;
            }

            public AnimatorParam(string name, float argValue, float argSec)
                : this(via.str.makeHash(name), argValue, argSec)
            {
            }

            public AnimatorParam(uint argHash, float argValue, float argSec)
            {
                type = ParamType.Float;
                hash = argHash;
                value = argValue;
                sec = argSec;
            }

            public AnimatorParam(string name, bool argValue)
                : this(via.str.makeHash(name), argValue)
            {
            }

            public AnimatorParam(uint argHash, bool argValue)
            {
                type = ParamType.Bool;
                hash = argHash;
                if (argValue)
                {
                    value = 1.0f;
                }
                else
                {
                    value = 0.0f;
                }
            }
        }

        /// <summary>
        /// Applies one AnimatorParam through MotionManager and runs its timed float blend.
        /// </summary>
        private class AnimatorParamController
        {
            private AnimatorParam Param;
            private float OldValue;
            private TinyTimer Timer = new TinyTimer();

            public AnimatorParamController(AnimatorParam param)
            {
                this.Param = param;
            }

            public void init(MotionManager motManager)
            {
                switch (this.Param.type)
                {
                    case AnimatorParam.ParamType.Int:
                        motManager.setIntegerToMotionVariable(this.Param.hash, (int)this.Param.value);
                        break;

                    case AnimatorParam.ParamType.Float:
                        if (this.Param.sec <= 0.0f)
                        {
                            motManager.setFloatToMotionVariable(this.Param.hash, this.Param.value);
                            break;
                        }
                        // Timed float: record the current value, or 0 when the variable is unset,
                        // as the blend start. The target is written progressively in update().
                        Timer.set(this.Param.sec, false, TinyTimer.Mode.Up);
                        OldValue = motManager.getFloatFromMotionVariable(this.Param.hash).GetValueOrDefault();
                        break;

                    case AnimatorParam.ParamType.Bool:
                        motManager.setBoolToMotionVariable(this.Param.hash, (this.Param.value > 0.0f));
                        break;
                }
            }

            /// <summary>
            /// Lerps from the start value to the target by the timer ratio on each call. It clears
            /// the timer once the ratio reaches 1, so later calls do nothing; 0 to 1 over 0.5 s
            /// gives 0.5 after 0.25 s.
            /// </summary>
            public void update(MotionManager motManager)
            {
                if (this.Param.type != AnimatorParam.ParamType.Float)
                {
                    return;
                }

                if (!Timer.isSet)
                {
                    return;
                }

                Timer.update();
                float ratio = Timer.timerRatio;
                float currentValue = math.lerp(OldValue, this.Param.value, ratio);
                motManager.setFloatToMotionVariable(this.Param.hash, currentValue);

                if (ratio >= 1.0f)
                {
                    Timer.clear();
                }
            }
        }

        /// <summary>
        /// Motions whose user variables receive the exported blend values; doAwake adds the
        /// object's own Motion first.
        /// </summary>
        private List<via.motion.Motion> MotionsForSyncBACVariables = new List<via.motion.Motion>();

        /// <summary>
        /// Writes the value to every non-null, valid registered Motion whose hub has the variable,
        /// skipping the others silently.
        /// </summary>
        private void setFloatBACVariable(uint hash, float value)
        {
            foreach (via.motion.Motion motion in MotionsForSyncBACVariables)
            {
                if (motion == null)
                    continue;

                if (!motion.Valid)
                    continue;

                via.userdata.UserVariablesHub variablesHub = motion.VariablesHub;
                if (variablesHub == null)
                    continue;

                via.userdata.Variable variable = variablesHub.findVariable(hash);
                if (variable == null)
                    continue;

                variable.F32 = value;
            }
        }

        /// <summary>
        /// Adds another Motion to receive exported values. Duplicates are not filtered, so a Motion
        /// added twice is written twice.
        /// </summary>
        public void registerForSyncBACVariables(via.motion.Motion motion)
        {
            MotionsForSyncBACVariables.Add(motion);
        }

        /// <summary>
        /// Called by the normal-move requester so each start re-evaluates the feet, the motion's
        /// turn and the program turn ramp from scratch.
        /// </summary>
        private void resetParamsOfNormalMoveAction()
        {
            CurrentProgramTurnSepedRate = 0.0f;
            IsLeftFootReleasedAfterNormalMoveStarted = false;
            IsRightFootReleasedAfterNormalMoveStarted = false;
            IsLeftFootOfFirstStepContactOnNormalMove = false;
            IsRightFootOfFirstStepContactOnNormalMove = false;
            IsFinishedTurnWithMotionOnNormalMove = false;
            IsStartedTurnWithMotionOnNormalMove = false;
        }

        /// <summary>
        /// Fetches the sibling components this controller uses and registers the object's Motion
        /// for variable sync. Only MoveController is null-checked later, in updateZigzag.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            maxRotateSpeed = DefaultMaxRotateSpeed;
            MotManager = base.GameObject.getComponent<MotionManager>();
            SmoothAnim = base.GameObject.getComponent<SmoothAnimator>();
            Motion = base.GameObject.getComponent<Motion>();
            CharacterController = base.GameObject.getComponent<via.physics.CharacterController>();
            MoveController = base.GameObject.getComponent<MovementController>();

            MotionsForSyncBACVariables.Add(Motion);
        }

        /// <summary>
        /// Sets the move direction to the current facing so that no turn is pending, looks up the
        /// toe joints for pivot turns, and subscribes to motion transitions to record the bank type
        /// used for root sampling.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            MoveWorldAngleY = math.rad2deg(base.GameObject.Transform.EulerAngle.y);
            moveLocalDirection = base.GameObject.Transform.AxisZ;

            JointToeR = base.GameObject.Transform.getJointByHash(app.HumanJoint.Hash.R_Toe);
            JointToeL = base.GameObject.Transform.getJointByHash(app.HumanJoint.Hash.L_Toe);

            MotionExtension.synchronizedAddTransitionEvent(Motion, recordMotionIdForNormalMove);
        }

        /// <summary>
        /// Acts only when a transition in layer 0 ends, storing the Motion's target bank type,
        /// which every updateMotionForReference call passes on.
        /// </summary>
        void recordMotionIdForNormalMove(uint layerIndex, TransitionState state)
        {
            if (state != TransitionState.TRANS_STATE_END)
                return;

            if (layerIndex != 0)
                return;

            via.motion.TreeLayer layer = MotionExtension.getLayerApp(Motion, (int)layerIndex);
            via.motion.MotionNodeCtrl node = layer.HighestWeightMotionNode;

            BankTypeForNormalMove = Motion.TargetBankType;
        }

        /// <summary>
        /// Carries out at most one pending request per frame. A tag request runs its requester and
        /// becomes currentActionTagHash, or logs an error if the tag is unregistered. A group
        /// request is auto-tagged if needed and passed to SmoothAnimator. With nothing pending, the
        /// current tag is cleared once SmoothAnimator stops handling and no climb flag is set.
        /// </summary>
        public override void update()
        {
            // Cleared first so that only a request carried out in this frame sets it again for the
            // Run delegates.
            IsRequestExecuted = false;

            if (RequestedTagHash != null)
            {
                IsPreClimbUp = false;
                Action action = null;
                if (CommandRequesterFromTag.ContainsKey(RequestedTagHash.Value))
                {
                    action = CommandRequesterFromTag[RequestedTagHash.Value];
                    action();
                    currentActionTagHash = RequestedTagHash;
                    IsEndExecuting = false;
                    IsRequestExecuted = true;
                }
                else
                {
                    via.debug.errorLine("タグ " + RequestedTagHash + " に対する処理が未定義です");
                }

                // The pending request is dropped even when no requester exists, so an unknown tag
                // logs its error once rather than every frame.
                RequestedOption = null;
                RequestedTagHash = null;
            }
            else if (RequestedGroup != null)
            {
                if (!SmoothAnim.hasTag(RequestedGroup))
                {
                    SmoothAnim.setTag(calcTagHash(RequestedGroup), RequestedGroup);
                }

                if (requestGroupOnChangingAction(RequestedGroup))
                    IsRequestExecuted = true;

                RequestedOption = null;
                RequestedGroup = null;
                currentActionTagHash = null;
            }
            else
            {
                if (!SmoothAnim.isHandling && !IsClimbUp && !IsPreClimbUp)
                {
                    currentActionTagHash = null;
                }
                
                IsPreClimbUp = false;
            }
        }

        /// <summary>
        /// Ends the frame. It clears the strafe-exit marker, moves ForwardToMoveAngle into its
        /// previous-frame slot, issues pending foot locks, and disarms zigzag until requestZigzag
        /// is called again.
        /// </summary>
        public override void lateUpdate()
        {
            IsOldStrafe = false;

            OldForwardToMoveAngle = ForwardToMoveAngle;
            ForwardToMoveAngle = 0.0f;

            updateFootLock();

            IsRequestedZigzag = false;
        }

        /// <summary>
        /// Normal-move state. resetParamsOfNormalMoveAction resets the ramp, foot and motion-turn
        /// flags on each start. The mode flag, turn side, blend angle and bank type are set
        /// elsewhere.
        /// </summary>
        private bool IsProgramTurnStartAfterFixedTimeOnNormalMove;
        private float CurrentProgramTurnSepedRate;
        private bool IsLeftTurnOnNormalMove;
        private bool IsLeftFootReleasedAfterNormalMoveStarted;
        private bool IsRightFootReleasedAfterNormalMoveStarted;
        private bool IsLeftFootOfFirstStepContactOnNormalMove;
        private bool IsRightFootOfFirstStepContactOnNormalMove;
        private bool IsStartedTurnWithMotionOnNormalMove;
        private bool IsFinishedTurnWithMotionOnNormalMove;
        private float CurrentTurnAngleForNormalMove;
        private uint BankTypeForNormalMove;

        /// <summary>
        /// Root-motion distance over which program turning reaches full strength; at 3 units per
        /// second, 1.5 takes 0.5 s.
        /// </summary>
        private static readonly float DistanceIncreaseProgramTurnInfluence = 1.5f;
        /// <summary>
        /// Upper limit and fallback for the ramp time in seconds.
        /// </summary>
        private static readonly float MaxSecIncreaseProgramTurnInfluence = 1.0f;
        /// <summary>
        /// Root yaw in degrees at or above which a motion counts as turning by itself.
        /// </summary>
        private static readonly float AngleRegardedAsTurnStarted = 3.0f;

        private TinyTimer TimerOnNormalMoveAction = new TinyTimer();

        /// <summary>
        /// Ramp time used by updateAngleForNormalMove; each normal-move Enter sets it.
        /// </summary>
        private float SecIncreaseProgramTurnInfluence = 1.0f;

        private uint RootHash = app.HumanJoint.Hash.root;

        /// <summary>
        /// Facing at the start of a normal move; move angles measured against it decide which side
        /// the move crossed to.
        /// </summary>
        private via.mat4 WorldMatOnNormalMoveStarted = mat4.Identity;

        /// <summary>
        /// Foot status read by updateFootStatusOnNormalMove, where a null value counts as both
        /// release and contact.
        /// </summary>
        private System.Nullable<MotionExtraData.ContactStatus> CurrentFootStatusOfNormalMove = null;
    }
}
