/*
 * Moves the player's left hand onto walls and doors the player walks into, using collision casts
 * around a camera-facing frame and a two-bone IK on the left arm. Walls and doors each run their
 * own State machine. lateUpdate advances each machine one step per frame and solves the IK.
 * update, in the next frame, sends the new state once to PlayerMotionController as a touch type.
 * Both phases first rebuild PlayerMatrix and DeltaMoveZ, which every search and release check
 * reads. A hit found in Search fills shared fields (normal, angle ratio, saved hand pose), and
 * rotateHandWall or rotateHandDoor turn these into IK targets in later states.
 */
using System.Collections.Generic;

namespace app
{
    [via.attribute.UpdateOrder(40)]
    public class PlayerHandTouch : DoomsBehavior
    {
        /// <summary>
        /// Indexes into HandIK: slot R holds the "IKHandR" solver and slot L the "IKHandL" solver.
        /// Wall and door touch only drive L; R is solved only in the two-hand door pose.
        /// </summary>
        private const int R = 0;
        private const int L = 1;

        /// <summary>
        /// Shared by the wall and door machines. Bothhand is handled only by lateUpdateDoor;
        /// lateUpdateWall has no case for it.
        /// </summary>
        public enum State
        {
            Search,
            Action,
            Attach,
            Release,
            Bothhand,
            Abort
        }

        /// <summary>
        /// When this and DoorTouchDisable are both true, update and lateUpdate return before
        /// refreshing PlayerMatrix, so nothing in this component runs.
        /// </summary>
        [via.attribute.VolatileDataMember]
        [via.attribute.Description("壁手付きを無効にする")]
        private bool WallTouchDisable;

        [via.attribute.VolatileDataMember]
        [via.attribute.Description("ドア手付きを無効にする")]
        private bool DoorTouchDisable;

        /// <summary>
        /// callTouchSE overwrites this with the hit collider's material just before it fires a
        /// sound trigger, so the property holds the material of the latest touch.
        /// </summary>
        [via.attribute.DataMember]
        [via.attribute.WwiseProperty]
        private uint MaterialID;

        private MovementController MovementController;
        private PlayerMovement PlayerMovement;
        private PlayerMotionController PlayerMotionController;
        private PlayerCamera PlayerCamera;
        private IPlayerStatus PlayerStatus;
        private WwiseContainerApp WwiseContainer;
        private EquipManager EquipManager;
        /// <summary>
        /// Two solvers, filled in doStart by child name. Calls before doStart would find both slots
        /// null.
        /// </summary>
        private IK2Bone[] HandIK = new IK2Bone[2];
        private via.Joint JointPalmL;
        private via.Joint JointHandL;
        private via.Joint JointPalmR;
        private via.Joint JointHandR;
        /// <summary>
        /// Radius of the sphere swept from 0.5 m behind the palm up to the palm in the Action and
        /// Attach states.
        /// </summary>
        public float PalmRadius = 0.05f;
        /// <summary>
        /// Frame rebuilt at the start of both update and lateUpdate from the object's up axis, the
        /// camera's forward axis and the object's position. Check rays, movement and offsets are
        /// all expressed in it, so turning the camera turns the rays even if the body does not
        /// turn.
        /// </summary>
        private via.mat4 PlayerMatrix = via.mat4.Identity;
        private via.vec3 PlayerZ = via.vec3.AxisZ;
        /// <summary>
        /// Facing and origin captured when a wall is found or first hit. isUntouchWallCommon
        /// measures turning and sideways travel against them.
        /// </summary>
        private via.vec3 StartPlayerZ = via.vec3.AxisZ;
        private via.vec3 StartPlayerW = via.vec3.AxisZ;
        /// <summary>
        /// Forward component of this frame's desired movement in PlayerMatrix space. Zero or
        /// negative blocks searching, and a negative value releases any touch.
        /// </summary>
        private float DeltaMoveZ;

        /// <summary>
        /// Overwritten every lateUpdate: 1 while crouching, otherwise 0. It selects the row of both
        /// check-ray tables, so setting it by hand has no lasting effect.
        /// </summary>
        [via.attribute.NumberEdit(0, 1)]
        public int CheckRayType;

        [via.attribute.NumberEdit("F", 0.01f, -1.0f, 1.0f)]
        public float CheckRayAngleRatio;

        /// <summary>
        /// Shared hit buffer. Every cast that writes into it replaces its contents, so a value must
        /// be read before the next cast; _findWall reuses it for several casts in a row.
        /// </summary>
        private Collision.CollisionSystem.HitResult Result = new Collision.CollisionSystem.HitResult();

        /// <summary>
        /// Hash of the joint name looked up on a hit door in _findDoor. That joint's X axis feeds
        /// the facing tests and DoorNormal.
        /// </summary>
        private uint DoorJointHash;

        /// <summary>
        /// Set through setForceDisable. While true, isDisableTouchCommon is true, so no search
        /// starts and both machines abort out of Action, Attach and Bothhand.
        /// </summary>
        private bool IsForceDisableTouch;
        /// <summary>
        /// crouchRate from the previous lateUpdate. A change of more than 0.01 in one frame
        /// releases a touch in isUntouchCommon.
        /// </summary>
        private float CrouchRateOld;
        /// <summary>
        /// Camera pitch in radians with its sign flipped. CameraRatioX divides it by the matching
        /// limit: with CameraMaxX at 60° and CameraRotateX at 30°, the ratio is 0.5.
        /// </summary>
        private float CameraRotateX;
        private float CameraRotateOld;
        private float CameraRatioX;
        /// <summary>
        /// Read once in doStart, so later changes to the camera's pitch limits are not reflected in
        /// CameraRatioX.
        /// </summary>
        private float CameraMaxX;
        private float CameraMinX;

        public bool IsDebugDraw;
        public bool IsDebugDrawDoor;
        public bool IsDebugDrawWall;

        [via.attribute.IgnoreDataMember]
        public bool IsHandPosRotAdjust = true;

        /// <summary>
        /// Every one of the five confirmation rays in _findWall must land within this depth, along
        /// the player's forward axis, of the first hit point.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        public float WallDistance = 0.1f;

        [via.attribute.IgnoreDataMember]
        private via.vec3 WallCheckRay = via.vec3.Zero;

        /// <summary>
        /// Row 0 is standing and row 1 crouching. Each entry is a ray end point in PlayerMatrix
        /// space: x sideways, y height, z reach. Column 1 is the level-camera point, and lateUpdate
        /// blends toward column 0 or 2 by the camera ratio. Example: standing with ratio 0.5 gives
        /// halfway between (0.02, 1.4, 0.57) and (0.02, 1.68, 0.4), that is (0.02, 1.54, 0.485).
        /// </summary>
        private via.vec3[,] WallCheckRayTbl = new via.vec3[2, 3]
        {
            { new via.vec3(0.02f, 1.68f, 0.4f), new via.vec3(0.02f, 1.4f, 0.57f), new via.vec3(0.02f, 1.2f, 0.6f) },
            { new via.vec3(0.05f, 0.67f, 0.46f), new via.vec3(0.05f, 0.46f, 0.44f), new via.vec3(0.05f, 0.31f, 0.39f) }
        };

        /// <summary>
        /// Scales forward speed into extra ray reach. At 2 m/s the wall ray's z grows by 2 × 0.15 =
        /// 0.3 m.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private float WallCheckRayGain = 0.15f;

        /// <summary>
        /// Wall angle at which WallRatio reaches its limit of ±1. A wall turned 22.5° gives a ratio
        /// of magnitude 0.5.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private float WallNormDegree = 45.0f;

        /// <summary>
        /// Hand roll about the wall normal when WallRatio is ±1. Half of it, negated, is passed to
        /// _commonCalculateIK as the upper-arm roll.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private float WallRollDegree = 30.0f;

        /// <summary>
        /// While crouching, this offset is added both to the search ray in _findWall and, rotated
        /// into world space, to the palm and hand in adjustHandWall. It comes on top of the crouch
        /// row of the ray table.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private via.vec3 WallCrouchPosAdd = new via.vec3(0.1f, 0.17f, 0.15f);

        [via.attribute.IgnoreDataMember]
        private float WallCrouchDegAdd = -30.0f;

        [via.attribute.IgnoreDataMember]
        private via.vec3 WallStandPosAdd = via.vec3.Zero;

        [via.attribute.IgnoreDataMember]
        private float WallStandDegAdd = -8.0f;

        /// <summary>
        /// Seconds allowed in one wall state. WallTimer restarts on every state change, so the
        /// limit applies to each state separately.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private float WallTimerMax = 1.5f;

        /// <summary>
        /// Signed ratio in −1..1 from calcWallRatio. It scales the hand roll and the upper-arm
        /// roll.
        /// </summary>
        private float WallRatio;
        private float WallTimer;
        private float WallAngle;
        /// <summary>
        /// CameraRotateX at the moment the wall is found. A pitch change of 10° or more from it
        /// releases the touch.
        /// </summary>
        private float WallCameraSave;
        private via.vec3 WallNormal = via.vec3.Zero;
        private float WallDeltaMoveZ;
        /// <summary>
        /// Stays at 1 in Action and Attach. In Release it is multiplied by WallIKTransitionDump
        /// once per frame until it drops below 0.1; with 0.95 that takes 45 frames, since 0.95^45 ≈
        /// 0.099. The fade is counted in frames, not seconds.
        /// </summary>
        private float WallIKTransition;

        public float WallIKTransitionDump = 0.95f;

        /// <summary>
        /// Hand pose captured at contact. Attach (rotateHandWall mode 0) holds the hand here, and
        /// Release (mode 1) lowers these saved points over time.
        /// </summary>
        private via.vec3 WallPalmPosSave = via.vec3.Zero;
        private via.vec3 WallHandPosSave = via.vec3.Zero;
        private via.Quaternion WallHandRotSave = via.Quaternion.Identity;
        /// <summary>
        /// changeWallState clears WallMotionPlay, so updateWall sends the new state to the motion
        /// controller exactly once.
        /// </summary>
        private State WallState;
        private bool WallMotionPlay;

        [via.attribute.IgnoreDataMember]
        private via.vec3 DoorCheckRay = via.vec3.Zero;

        /// <summary>
        /// Same layout and blending as WallCheckRayTbl, used by _findDoor.
        /// </summary>
        private via.vec3[,] DoorCheckRayTbl = new via.vec3[2, 3]
        {
            { new via.vec3(0.01f, 1.65f, 0.42f), new via.vec3(0.01f, 1.39f, 0.57f), new via.vec3(0.01f, 1.2f, 0.6f) },
            { new via.vec3(0.04f, 0.67f, 0.46f), new via.vec3(0.04f, 0.46f, 0.44f), new via.vec3(0.04f, 0.32f, 0.39f) }
        };

        /// <summary>
        /// Speed-to-reach gain for the door ray. _findDoor also multiplies it by its gain argument,
        /// so the per-frame recheck in Action uses 95% of the search reach.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        private float DoorCheckRayGain = 0.25f;

        [via.attribute.IgnoreDataMember]
        private float DoorNormDegree = 20.0f;

        [via.attribute.IgnoreDataMember]
        private float DoorRollDegree = 40.0f;

        [via.attribute.IgnoreDataMember]
        private via.vec3 DoorCrouchPosAdd = new via.vec3(0.1f, 0.17f, 0.15f);

        [via.attribute.IgnoreDataMember]
        private float DoorCrouchDegAdd = -30.0f;

        [via.attribute.IgnoreDataMember]
        private via.vec3 DoorStandPosAdd = via.vec3.Zero;

        [via.attribute.IgnoreDataMember]
        private float DoorStandDegAdd = -5.0f;

        [via.attribute.IgnoreDataMember]
        private float DoorTimerMax = 2.0f;

        /// <summary>
        /// From calcNearRollRatio: 1 when the hand is at the door object's origin, falling to 0 at
        /// DoorWidth away horizontally, with the sign set by DoorHinge.
        /// </summary>
        private float NearRatio;
        /// <summary>
        /// Target ratio built in calcDoorRatio. DoorRatio snaps to it on search and otherwise eases
        /// toward it at 5 × elapsed seconds per frame.
        /// </summary>
        private float DoorRatioAim;
        private float DoorRatio;
        private float DoorTimer;
        private float DoorAngle;
        /// <summary>
        /// Horizontal direction against the player's facing, perpendicular to the door joint's X
        /// axis. _findDoor and the Action and Attach hits set it, and clearDoor resets it to zero.
        /// </summary>
        private via.vec3 DoorNormal = via.vec3.AxisZ;
        private float DoorCameraSave;
        /// <summary>
        /// Door object and joint picked in _findDoor. Action and Attach accept only sphere hits on
        /// this object, and isUntouchDoorCommon reads DoorJoint, so both must be set before any
        /// state other than Search runs; _updateDoorSearch ensures this by finding before changing
        /// state.
        /// </summary>
        private via.GameObject DoorGameObject;
        private via.Joint DoorJoint;
        private float DoorWidth;
        /// <summary>
        /// 0 or 1, set in calcDoorShape from which side of the player the door lies on. It picks
        /// the sign in calcNearRollRatio and the clamp range in calcDoorRatio.
        /// </summary>
        private int DoorHinge;
        private float DoorIKTransition;

        public float DoorIKTransitionDump = 0.95f;

        /// <summary>
        /// Contact points in the door joint's local space. Attach rebuilds them through the joint's
        /// current world matrix each frame, so the hand follows the door as it swings.
        /// </summary>
        private via.vec3 DoorPalmOfs = via.vec3.Zero;
        private via.vec3 DoorHandOfs = via.vec3.Zero;
        private via.vec3 DoorPalmPosSave = via.vec3.Zero;
        private via.vec3 DoorHandPosSave = via.vec3.Zero;
        private via.Quaternion DoorHandRotSave = via.Quaternion.Identity;
        private State DoorState;
        private bool DoorMotionPlay;

        /// <summary>
        /// Offset and Z/X/Y rotations, in PlayerMatrix axes, applied to the animated left hand to
        /// form the left-hand target in the two-hand door pose.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        public via.vec3 DoorBothhandPosAdd = new via.vec3(0.0f, 0.07f, 0.05f);

        [via.attribute.IgnoreDataMember]
        public float DoorBothhandDegAddZ = 10.0f;

        [via.attribute.IgnoreDataMember]
        public float DoorBothhandDegAddX = -30.0f;

        [via.attribute.IgnoreDataMember]
        public float DoorBothhandDegAddY = 15.0f;

        /// <summary>
        /// Runs 0 → 1 → 0 during Bothhand and is passed through easeInOutCubic to become the left
        /// IK's Transition.
        /// </summary>
        [via.attribute.ReadOnly(true)]
        public float DoorBothhandTransition;

        /// <summary>
        /// 0 waits one frame, 1 raises the transition and 2 lowers it. It is set back to 0 only
        /// when the lowering phase ends.
        /// </summary>
        [via.attribute.ReadOnly(true)]
        public int DoorBothhandState;

        /// <summary>
        /// Seconds for the transition to rise from 0 to 1. At 60 fps it gains 1/0.7 × 0.0167 ≈
        /// 0.024 per frame, about 42 frames.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        public float DoorBothhandMoveSecIn = 0.7f;

        [via.attribute.IgnoreDataMember]
        public float DoorBothhandMoveSecOut = 0.6f;

        // 処理中断に関する.
        public bool isDisableTouchCommon
        {
            // True when the left arm is cut, an external motion task is set, or
            // setForceDisable(true) was called. Every Action, Attach and Bothhand frame checks it
            // through isAbortCommon.
            get
            {
                if (PlayerStatus.isLArmCut || PlayerStatus.isSetMotionExternalTask || IsForceDisableTouch) return true;
                return false;
            }
        }

        public bool isDisableTouchWall
        {
            // Read only by _updateWallSearch. A wall touch already under way is not ended by a
            // two-hand animation, only by the common checks.
            get
            {
                if (isDisableTouchCommon) return true;
                if (PlayerStatus.isBothHandsAnim) return true;
                return false;
            }
        }

        public bool isDisableTouchDoor
        {
            // Read only by _updateDoorSearch, so starting to aim does not end a door touch that is
            // already under way.
            get
            {
                if (isDisableTouchCommon) return true;
                // Door touch is blocked when either aim or semi-aim is set.
                if (PlayerStatus.isGunAim || PlayerStatus.isGunSemiAim) return true;
                return false;
            }
        }

        /// <summary>
        /// Caches the sibling components and the door joint hash. Only WwiseContainer is tested for
        /// null later, in callTouchSE; the others are used directly, so they are required on this
        /// object.
        /// </summary>
        protected override void doAwake()
        {
            MovementController = GameObject.getComponent<MovementController>();
            PlayerMovement = GameObject.getComponent<PlayerMovement>();
            PlayerMotionController = GameObject.getComponent<PlayerMotionController>();
            PlayerCamera = GameObject.getComponent<PlayerCamera>();
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
            EquipManager = GameObject.getComponent<EquipManager>();
            DoorJointHash = via.str.makeHash("_00");
        }

        /// <summary>
        /// Runs after doAwake. It needs the IK children and hand joints, and converts the camera
        /// pitch limits to radians once for CameraRatioX.
        /// </summary>
        protected override void doStart()
        {
            HandIK[R] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandR");
            HandIK[L] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandL");
            JointPalmL = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Palm);
            JointHandL = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
            JointPalmR = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Palm);
            JointHandR = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
            HandIK[L].IsDebugDraw = true;
            CrouchRateOld = PlayerStatus.crouchRate;
            CameraRotateOld = via.quaternion.eulerAngle(PlayerCamera.CameraRotation, via.math.RotationOrder.XYZ).x;
            CameraMaxX = via.math.deg2rad(PlayerCamera.currentXRotateUpperLimit);
            CameraMinX = via.math.deg2rad(PlayerCamera.currentXRotateLowerLimit);
        }

        /// <summary>
        /// Earlier phase of the frame. It only forwards the states that the previous lateUpdate
        /// chose, which is why both machines are driven again in lateUpdate.
        /// </summary>
        public override void update()
        {
            if (WallTouchDisable && DoorTouchDisable) return;

            updatePlayerMatrix();
            updateDeltaMoveZ();

            if (!WallTouchDisable) updateWall();
            if (!DoorTouchDisable) updateDoor();
        }

        /// <summary>
        /// Animation has already posed the joints by this point, so the states read the animated
        /// palm and hand and override them through IK.
        /// </summary>
        public override void lateUpdate()
        {
            if (WallTouchDisable && DoorTouchDisable) return;

            updatePlayerMatrix();
            updateDeltaMoveZ();

            CameraRotateX = via.quaternion.eulerAngle(PlayerCamera.CameraRotation, via.math.RotationOrder.XYZ).x * -1.0f;

            CameraRatioX = 0.0f;
            // A positive pitch is divided by the upper limit. A negative pitch is divided by the
            // lower limit and negated, so with the limits of opposite signs the ratio stays
            // negative for a downward pitch.
            if (CameraRotateX > 0.0f) CameraRatioX = CameraRotateX / CameraMaxX;
            else CameraRatioX = CameraRotateX / CameraMinX * -1.0f;

            // 姿勢で使用するテーブルを変更
            if (PlayerMovement.isCrouch) CheckRayType = 1;
            else CheckRayType = 0;

            // カメラの角度でレイの位置を補正
            float ratioX = CameraRatioX;
            // A positive ratio blends column 1 toward column 0. A negative ratio is flipped and
            // blends toward column 2, so a level camera uses column 1 unchanged.
            if (ratioX > 0.0f)
            {
                WallCheckRay = via.vector.lerp(WallCheckRayTbl[CheckRayType, 1], WallCheckRayTbl[CheckRayType, 0], ratioX);
                DoorCheckRay = via.vector.lerp(DoorCheckRayTbl[CheckRayType, 1], DoorCheckRayTbl[CheckRayType, 0], ratioX);
            }
            else
            {
                ratioX *= -1.0f;
                WallCheckRay = via.vector.lerp(WallCheckRayTbl[CheckRayType, 1], WallCheckRayTbl[CheckRayType, 2], ratioX);
                DoorCheckRay = via.vector.lerp(DoorCheckRayTbl[CheckRayType, 1], DoorCheckRayTbl[CheckRayType, 2], ratioX);
            }

            if (!WallTouchDisable) lateUpdateWall();
            if (!DoorTouchDisable) lateUpdateDoor();

            // Stored after both machines have run, so isUntouchCommon always compares against the
            // previous frame's values.
            CameraRotateOld = CameraRotateX;
            CrouchRateOld = PlayerStatus.crouchRate;
        }

        public void setForceDisable(bool isDisable)
        {
            IsForceDisableTouch = isDisable;
        }

        public void setWallTouchDisable(bool disable)
        {
            WallTouchDisable = disable;
        }

        public void setDoorTouchDisable(bool disable)
        {
            DoorTouchDisable = disable;
        }

        /// <summary>
        /// The heading comes from the camera's rotation and the up axis from the object's
        /// transform. PlayerZ is taken back out of the rebuilt matrix.
        /// </summary>
        void updatePlayerMatrix()
        {
            via.Quaternion rot = PlayerCamera.getCameraTransformRotation();
            via.mat4 mrot = via.matrix.makeRotateQuaternion(rot);
            via.vec3 z = MathEx.getAxisZ(mrot);
            via.vec3 y = GameObject.Transform.AxisY;
            via.vec3 pos = GameObject.Transform.Position;
            PlayerMatrix = MathEx.makeMatrixYZ(y, z, pos);
            PlayerZ = MathEx.getAxisZ(PlayerMatrix);
        }

        /// <summary>
        /// Transforms the desired move as a direction only, without translation, into PlayerMatrix
        /// space, and keeps its forward part.
        /// </summary>
        void updateDeltaMoveZ()
        {
            via.vec3 move = MovementController.DesireDeltaPosition;
            via.vec3 localMove = MathEx.multiplyNormal(MathEx.inverse(PlayerMatrix), move);
            DeltaMoveZ = localMove.z;
        }

        /// <summary>
        /// Applies two extra rotations, both pivoting at the palm, to the hand's TRS matrix: a turn
        /// by angle about Y, and a roll about normal by ratio × rollAngle. Example: WallRatio 0.5
        /// with a 30° roll gives 15° of roll. Position and rotation are read back from the result.
        /// </summary>
        void _commonRotateHand(ref via.vec3 handPos, ref via.Quaternion handRot, via.vec3 palmPos, via.vec3 normal, float angle, float ratio, float rollAngle)
        {
            via.mat4 matRotY = via.matrix.makeRotateY(angle);
            via.quaternion.makeRotationMatrix(matRotY);
            via.mat4 matNorm = MathEx.makeMatrixAnglePosition(new via.vec3(0, angle, 0), palmPos);
            via.mat4 matRoll = MathEx.makeMatrixAxisAnglePosition(normal, ratio * rollAngle, palmPos);
            via.mat4 ik = MathEx.makeMatrixTRS(handPos, handRot, via.vec3.One);
            ik = ik * matNorm * matRoll;
            handPos = MathEx.getPosition(ik);
            handRot = MathEx.getRotation(ik);
        }

        /// <summary>
        /// When angle is negative, it first rolls the IK's root joint about the root-to-target axis
        /// by ratio × angle. The callers always pass −half the roll degree, so the wall gives −15°
        /// × ratio. The solve then runs with a 0.98 length limit, which is put back to 1.0
        /// afterwards so the limit holds only for this call.
        /// </summary>
        void _commonCalculateIK(via.vec3 handPos, via.Quaternion handRot, float ratio, float angle)
        {
            via.Joint j0 = HandIK[L].Joint0;
            via.vec3 j0Pos = j0.Position;
            via.vec3 dir = handPos - j0Pos;
            if (angle < 0.0f)
            {
                via.vec3 rollAxis = MathEx.normalize(dir);
                via.mat4 matRoll = MathEx.makeMatrixAxisAnglePosition(rollAxis, ratio * angle, j0Pos);
                via.mat4 mat = j0.WorldMatrix * matRoll;
                HandIK[L].Joint0.Rotation = MathEx.getRotation(mat);
            }

            HandIK[L].Target.Position = handPos;
            HandIK[L].Target.Rotation = handRot;
            HandIK[L].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
            HandIK[L].LimitLengthRatio = 0.98f;
            HandIK[L].calc();
            HandIK[L].LimitLengthRatio = 1.0f;
        }

        /// <summary>
        /// Without a WwiseContainer the touch is silent and MaterialID is left unchanged.
        /// </summary>
        void callTouchSE(uint triggerId, via.vec3 pos, uint materialId)
        {
            if (WwiseContainer == null) return;
            MaterialID = materialId;
            WwiseContainer.trigger(triggerId, pos);
        }

        bool isAbortCommon()
        {
            if (isDisableTouchCommon)
            {
                infoLog(" ---isAbortCommon: Disable");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared release conditions. Any backward movement, or a crouch-rate change above 0.01 in
        /// one frame, ends a touch; for example 0.50 → 0.52 releases.
        /// </summary>
        bool isUntouchCommon()
        {
            if (DeltaMoveZ < 0.0f)
            {
                infoLog(" ---isUntouchCommon: Back");
                return true;
            }
            if (via.math.fabsf(PlayerStatus.crouchRate - CrouchRateOld) > 0.01f)
            {
                infoLog(" ---isUntouchCommon: Crouch");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wall-only release conditions: time in state, 10° of camera pitch, 5° of turning, or more
        /// than 0.12 m of sideways travel. Travel is measured by expressing StartPlayerW in the
        /// current PlayerMatrix.
        /// </summary>
        bool isUntouchWallCommon()
        {
            if (WallTimer >= WallTimerMax)
            {
                infoLog(" ---isUntouchWallCommon: Timer");
                return true;
            }
            if (via.math.fabsf(CameraRotateX - WallCameraSave) >= via.math.deg2rad(10.0f))
            {
                infoLog(" ---isUntouchWallCommon: Camera");
                return true;
            }
            if (MathEx.angle(StartPlayerZ, PlayerZ) > via.math.deg2rad(5.0f))
            {
                infoLog(" ---isUntouchWallCommon: Rotate");
                return true;
            }
            via.vec3 pos = MathEx.transform(StartPlayerW, MathEx.inverse(PlayerMatrix));
            if (via.math.fabsf(pos.x) > 0.12f)
            {
                infoLog(" ---isUntouchWallCommon: Travel");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends a touch type only on entry to Action, Release or Abort. Search and Attach still
        /// set the flag, so they send nothing.
        /// </summary>
        void updateWall()
        {
            if (WallMotionPlay) return;
            switch (WallState)
            {
                case State.Action: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.Wall); break; }
                case State.Release: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.None); break; }
                case State.Abort: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.EndImmediately); break; }
            }
            WallMotionPlay = true;
        }

        /// <summary>
        /// WallTimer grows before the state runs, so the state's time checks include the current
        /// frame.
        /// </summary>
        void lateUpdateWall()
        {
            WallTimer += via.Application.ElapsedSecond;
            switch (WallState)
            {
                case State.Search: { _updateWallSearch(); break; }
                case State.Action: { _updateWallAction(); break; }
                case State.Attach: { _updateWallAttach(); break; }
                case State.Release: { _updateWallRelease(); break; }
                case State.Abort: { _updateWallAbort(); break; }
            }
        }

        /// <summary>
        /// Every transition resets the timer and re-arms updateWall for the new state.
        /// </summary>
        void changeWallState(State state, string msg)
        {
            WallState = state;
            WallMotionPlay = false;
            WallTimer = 0.0f;
        }

        /// <summary>
        /// A search needs forward movement and no wall block. On a find it stores the reference
        /// speed, pitch, facing and origin that the Action and Release checks measure against.
        /// </summary>
        void _updateWallSearch()
        {
            if (DeltaMoveZ <= 0.0f) return;
            if (isDisableTouchWall) return;
            bool find = false;
            find = _findWall();
            if (find)
            {
                calcWallRatio();
                WallDeltaMoveZ = DeltaMoveZ;
                WallCameraSave = CameraRotateX;
                StartPlayerZ = PlayerZ;
                StartPlayerW = MathEx.getPosition(PlayerMatrix);
            }
            if (find) changeWallState(State.Action, "@WallSearch find");
        }

        /// <summary>
        /// Sweeps a sphere from 0.5 m behind the palm up to the palm. A hit snaps the palm to the
        /// contact and moves the hand by the same offset, and that pose is saved for Attach. Mode
        /// −1 then still targets the animated hand, so the IK takes up the saved pose only from
        /// Attach on.
        /// </summary>
        void _updateWallAction()
        {
            // 撃った手は壁接触SE.
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandWall(ref handPos, ref handRot, ref palmPos, true, true);
            bool bAttach = false;
            via.vec3 p0 = palmPos - PlayerZ * 0.5f;
            via.vec3 p1 = palmPos;
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castSphere(PalmRadius, p0, p1, ref Result, Collision.CollisionSystem.Filter.EffectCheckBullet, false))
            {
                palmPos = Result.Position;
                bAttach = true;
                callTouchSE(3622306, palmPos, Result.MaterialId);
            }
            if (bAttach)
            {
                via.vec3 diff = palmPos - JointPalmL.Position;
                handPos = JointHandL.Position + diff;
                calcWallRatio();
                WallPalmPosSave = palmPos;
                WallHandPosSave = handPos;
                WallHandRotSave = handRot;
                StartPlayerZ = PlayerZ;
                StartPlayerW = MathEx.getPosition(PlayerMatrix);
            }
            else
            {
                WallPalmPosSave = palmPos;
                WallHandPosSave = handPos;
            }
            WallIKTransition = 1.0f;
            rotateHandWall(ref handPos, ref handRot, ref palmPos, -1, WallIKTransition);

            if (isAbortCommon())
            {
                changeWallState(State.Abort, "@WallAction abort(common)");
                return;
            }
            if (isUntouchCommon())
            {
                changeWallState(State.Release, "@WallAction untouch(common)");
                return;
            }
            if (isUntouchWallCommon())
            {
                changeWallState(State.Release, "@WallAction untouch(wall)");
                return;
            }
            // Braking: when speed falls to 30% or less of the speed at find (for example under
            // 0.012 from 0.04 per frame), the hand is withdrawn before contact.
            if (DeltaMoveZ <= WallDeltaMoveZ * 0.3f)
            {
                changeWallState(State.Release, "@WallAction Brake");
                return;
            }
            // With no hit and no exit condition, Action repeats on the next frame until a hit or
            // the timer ends it.
            if (bAttach) changeWallState(State.Attach, "@WallAction Attach");
        }

        /// <summary>
        /// Mode 0 replaces the positions computed here with WallPalmPosSave and WallHandPosSave, so
        /// the cast only decides whether WallRatio is recomputed. Losing the hit does not release;
        /// only the exit checks do.
        /// </summary>
        void _updateWallAttach()
        {
            // 撃った手は壁接触SEを鳴らさない.
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandWall(ref handPos, ref handRot, ref palmPos, true, true);
            bool attach = false;
            via.vec3 p0 = palmPos - PlayerZ * 0.5f;
            via.vec3 p1 = palmPos;
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castSphere(PalmRadius, p0, p1, ref Result, Collision.CollisionSystem.Filter.EffectCheckBullet, false))
            {
                attach = true;
                palmPos = Result.Position;
            }
            if (attach)
            {
                via.vec3 diff = palmPos - JointPalmL.Position;
                handPos = JointHandL.Position + diff;
                calcWallRatio();
            }
            WallIKTransition = 1.0f;
            rotateHandWall(ref handPos, ref handRot, ref palmPos, 0, WallIKTransition);

            if (isAbortCommon())
            {
                changeWallState(State.Abort, "@WallAttach abort(common)");
                return;
            }
            if (isUntouchCommon())
            {
                changeWallState(State.Release, "@WallAttach untouch(common)");
                return;
            }
            if (isUntouchWallCommon())
            {
                changeWallState(State.Release, "@WallAttach untouch(wallcommon)");
                return;
            }
        }

        /// <summary>
        /// Mode 1 lowers the saved points at 0.8 m/s while the decaying transition fades the IK
        /// out, and the machine returns to Search once it is below 0.1.
        /// </summary>
        void _updateWallRelease()
        {
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandWall(ref handPos, ref handRot, ref palmPos, true, true);
            WallIKTransition *= WallIKTransitionDump;
            rotateHandWall(ref handPos, ref handRot, ref palmPos, 1, WallIKTransition);
            if (WallIKTransition < 0.1f)
            {
                changeWallState(State.Search, "@WallRelease End");
                return;
            }
        }

        /// <summary>
        /// Abort lasts exactly one frame, which gives updateWall the chance to send EndImmediately
        /// before Search resumes.
        /// </summary>
        void _updateWallAbort()
        {
            changeWallState(State.Search, "@WallAbort end");
        }

        /// <summary>
        /// Casts the stance- and camera-blended ray from the player's plane to its reach. A hit on
        /// an unlocked door is left to the door machine, while locked doors count as walls. The
        /// wall must face the player within about 32° (|dot| &gt; 0.85).
        /// </summary>
        bool _findWall()
        {
            bool find = false;
            via.vec3 checkRay = WallCheckRay;
            if (PlayerMovement.isCrouch) checkRay += WallCrouchPosAdd;
            float addZ = DeltaMoveZ / via.Application.ElapsedSecond * WallCheckRayGain;
            checkRay.z += addZ;
            via.vec3 from = MathEx.multiply(PlayerMatrix, new via.vec3(checkRay.x, checkRay.y, 0.0f));
            via.vec3 to = MathEx.multiply(PlayerMatrix, checkRay);
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(from, to, ref Result, Collision.CollisionSystem.Filter.TerrainCheckDefault, true))
            {
                DoorPush doorPush = getDoor(Result.GameObject);
                if (doorPush == null || isDoorLocked(doorPush))
                {
                    via.vec3 basePos = Result.Position;
                    float dot = via.vector.dot(PlayerZ, Result.Normal);
                    if (via.math.fabsf(dot) > 0.85f)
                    {
                        via.mat4 playerMat = PlayerMatrix;
                        via.mat4 invPlayerMat = MathEx.inverse(PlayerMatrix);
                        via.vec3 adjPos = via.vec3.Zero;
                        // Sweeps the character-sized sphere 2 m along the movement direction from
                        // 0.5 m above the feet. The hit, dropped to foot height, becomes the
                        // predicted stand point and the origin of playerMat.
                        float controllerRadius = MovementController.ControllerRadius;
                        via.vec3 topPos = GameObject.Transform.Position;
                        topPos.y += 0.5f;
                        via.vec3 topPosEnd = topPos + MathEx.normalize(MovementController.DesireDeltaPosition) * 2.0f;
                        if (Collision.CollisionSystem.Instance.castSphere(controllerRadius, topPos, topPosEnd, ref Result, Collision.CollisionSystem.Filter.TerrainCheckCharacter, true))
                        {
                            adjPos = Result.Position;
                            adjPos.y = GameObject.Transform.Position.y;
                            MathEx.setPosition(ref playerMat, adjPos);
                        }
                        List<Collision.CollisionSystem.HitResult> results = new List<Collision.CollisionSystem.HitResult>();
                        // The first press hit on another object, between the raised origin and the
                        // predicted point, replaces the predicted point.
                        if (Collision.CollisionSystem.Instance.castSphere(controllerRadius, topPos, adjPos, results, Collision.CollisionSystem.Filter.PressCheckDefault, false))
                        {
                            for (int i = 0; i < results.Count; i++)
                            {
                                if (results[i].GameObject == GameObject) continue;
                                adjPos = results[i].Position;
                                break;
                            }
                        }
                        via.vec3 diff = adjPos - basePos;
                        diff.y = 0.0f;
                        // The predicted point must lie horizontally within the controller radius
                        // plus 0.1 m of the wall hit; with a 0.3 m radius it must be closer than
                        // 0.4 m.
                        if (MathEx.lengthSq(diff) >= ((controllerRadius + 0.1f) * (controllerRadius + 0.1f))) return false;

                        // Recasts from the predicted position at the centre and at ±5 cm along the
                        // player's X and Y axes. All five must land within WallDistance depth of
                        // the first hit, and the normals facing back at the player (dot ≤ −0.8)
                        // are summed into a flattened average WallNormal.
                        via.vec3 from2 = MathEx.multiply(playerMat, new via.vec3(checkRay.x, checkRay.y, 0.0f));
                        via.vec3 to2 = MathEx.multiply(playerMat, checkRay);
                        via.vec3 x = MathEx.getAxisX(PlayerMatrix);
                        via.vec3 y = MathEx.getAxisY(PlayerMatrix);
                        via.vec3[] chkOffsets = { via.vec3.Zero, x * 0.05f, x * -0.05f, y * 0.05f, y * -0.05f };
                        WallNormal = via.vec3.Zero;
                        find = true;
                        for (int i = 0; i < chkOffsets.Length; i++)
                        {
                            bool chk = false;
                            via.vec3 _from = from2 + chkOffsets[i];
                            via.vec3 _to = to2 + chkOffsets[i];
                            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(_from, _to, ref Result, Collision.CollisionSystem.Filter.EffectCheckDefault, false))
                            {
                                via.vec3 tmpd = basePos - Result.Position;
                                via.vec3 lt = MathEx.multiplyNormal(invPlayerMat, tmpd);
                                if (via.math.fabsf(lt.z) <= WallDistance) chk = true;
                                via.vec3 norm = Result.Normal;
                                float d = via.vector.dot(norm, PlayerZ);
                                if (d <= -0.8f) WallNormal += Result.Normal;
                            }
                            if (!chk)
                            {
                                find = false;
                                break;
                            }
                        }
                        if (find)
                        {
                            WallNormal.y = 0.0f;
                            WallNormal = MathEx.normalize(WallNormal);
                        }
                    }
                }
            }
            return find;
        }

        /// <summary>
        /// Signed angle about world Y between the reversed facing and the wall normal, negated and
        /// divided by WallNormDegree, then clamped. Example: 22.5° with a 45° limit gives −0.5.
        /// </summary>
        void calcWallRatio()
        {
            WallAngle = MathEx.angle(-PlayerZ, WallNormal, via.vec3.AxisY);
            WallRatio = via.math.clamp((-1.0f * WallAngle) / via.math.deg2rad(WallNormDegree), -1.0f, 1.0f);
        }

        /// <summary>
        /// The position offset is rotated into world space and added to both palm and hand. The
        /// angle offset turns the hand about the player's X axis; only the rotation part of that
        /// matrix reaches the quaternion.
        /// </summary>
        void adjustHandWall(ref via.vec3 handPos, ref via.Quaternion handRot, ref via.vec3 palmPos, bool bPos, bool bRot)
        {
            if (!IsHandPosRotAdjust) return;
            via.vec3 posAdd;
            float degAdd;
            if (PlayerMovement.isCrouch)
            {
                posAdd = WallCrouchPosAdd;
                degAdd = via.math.deg2rad(WallCrouchDegAdd);
            }
            else
            {
                posAdd = WallStandPosAdd;
                degAdd = via.math.deg2rad(WallStandDegAdd);
            }
            if (bPos)
            {
                if (posAdd != via.vec3.Zero)
                {
                    via.vec3 wPos = MathEx.multiplyNormal(PlayerMatrix, posAdd);
                    palmPos += wPos;
                    handPos += wPos;
                }
            }
            if (bRot)
            {
                if (degAdd != 0.0f)
                {
                    via.mat4 mat = MathEx.makeMatrixAxisAnglePosition(MathEx.getAxisX(PlayerMatrix), degAdd, handPos);
                    handRot *= via.quaternion.makeRotationMatrix(mat);
                }
            }
        }

        /// <summary>
        /// Mode 0 holds the saved contact pose, mode 1 lowers it, and any other value re-reads the
        /// animated joints with the stance position offset. Every mode then adds the stance angle
        /// and the wall roll and solves the IK. The IK roll uses WallRatio × WallIKTransition, so
        /// it fades out together with the release.
        /// </summary>
        void rotateHandWall(ref via.vec3 handPos, ref via.Quaternion handRot, ref via.vec3 palmPos, int mode, float transition)
        {
            switch (mode)
            {
                case 0:
                    {
                        palmPos = WallPalmPosSave;
                        handPos = WallHandPosSave;
                        if (PlayerMovement.isCrouch) handRot = WallHandRotSave;
                        break;
                    }
                case 1:
                    {
                        // Lowers the saved points in world Y by 0.8 m per second; the hand
                        // rotation is held only while crouching.
                        WallPalmPosSave.y -= 0.8f * via.Application.ElapsedSecond;
                        WallHandPosSave.y -= 0.8f * via.Application.ElapsedSecond;
                        if (PlayerMovement.isCrouch)
                        {
                            handRot = WallHandRotSave;
                        }
                        palmPos = WallPalmPosSave;
                        handPos = WallHandPosSave;
                        break;
                    }
                default:
                    {
                        palmPos = JointPalmL.Position;
                        handPos = JointHandL.Position;
                        adjustHandWall(ref handPos, ref handRot, ref palmPos, true, false);
                        break;
                    }
            }
            adjustHandWall(ref handPos, ref handRot, ref palmPos, false, true);
            HandIK[L].Transition = transition;
            _commonRotateHand(ref handPos, ref handRot, palmPos, WallNormal, WallAngle, WallRatio, via.math.deg2rad(WallRollDegree));
            _commonCalculateIK(handPos, handRot, WallRatio * WallIKTransition, via.math.deg2rad(WallRollDegree) * -0.5f);
        }

        /// <summary>
        /// Door-only release conditions: time in state, 10° of camera pitch, or facing within about
        /// 32° of the door joint's X axis (|dot| ≥ 0.85).
        /// </summary>
        bool isUntouchDoorCommon()
        {
            if (DoorTimer >= DoorTimerMax)
            {
                infoLog(" ---isUntouchDoorCommon: Timer");
                return true;
            }
            if (via.math.fabsf(CameraRotateX - DoorCameraSave) >= via.math.deg2rad(10.0f))
            {
                infoLog(" ---isUntouchDoorCommon: Camera");
                return true;
            }
            float dot = via.vector.dot(PlayerZ, DoorJoint.AxisX);
            if (via.math.fabsf(dot) >= 0.85f)
            {
                infoLog(" ---isUntouchDoorCommon: Parallel");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like updateWall. Bothhand and Attach have no case here, so entering them sends no touch
        /// type.
        /// </summary>
        void updateDoor()
        {
            if (DoorMotionPlay) return;
            switch (DoorState)
            {
                case State.Action: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.Door); break; }
                case State.Release: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.None); break; }
                case State.Abort: { PlayerMotionController.setTouchType(PlayerDefine.TouchType.EndImmediately); break; }
            }
            DoorMotionPlay = true;
        }

        /// <summary>
        /// DoorTimer grows before the state runs, as with the wall machine.
        /// </summary>
        void lateUpdateDoor()
        {
            DoorTimer += via.Application.ElapsedSecond;
            switch (DoorState)
            {
                case State.Search: { _updateDoorSearch(); break; }
                case State.Action: { _updateDoorAction(); break; }
                case State.Attach: { _updateDoorAttach(); break; }
                case State.Release: { _updateDoorRelease(); break; }
                case State.Bothhand: { _updateDoorBothhand(); break; }
                case State.Abort: { _updateDoorAbort(); break; }
            }
        }

        /// <summary>
        /// Entering Search clears the door. This matters because _findDoor with isInit only accepts
        /// a door different from DoorGameObject, so the same door can be found again only after
        /// this reset.
        /// </summary>
        void changeDoorState(State state, string msg)
        {
            DoorState = state;
            DoorMotionPlay = false;
            DoorTimer = 0.0f;
            switch (state)
            {
                case State.Search: { clearDoor(); break; }
            }
        }

        void _updateDoorSearch()
        {
            if (DeltaMoveZ <= 0.0f) return;
            if (isDisableTouchDoor) return;
            via.vec3 handPos = via.vec3.Zero;
            // Full reach (gain 1.0). calcDoorShape must run before calcDoorRatio because the ratio
            // reads DoorHinge and DoorWidth.
            bool find = _findDoor(1.0f, true, ref handPos);
            if (find)
            {
                calcDoorShape();
                calcDoorRatio(handPos, true);
                DoorCameraSave = CameraRotateX;
            }

            if (find)
            {
                // 現在発砲できる武器を持っている場合は発砲の操作を優先する.
                if (PlayerStatus.isBothHandsAnim)
                {
                    // Only these right-hand weapon IDs count as ready to fire. With one of them,
                    // or while crouching, the found door is dropped and the machine stays in
                    // Search; otherwise the two-hand pose starts.
                    bool isFire = false;
                    Weapon weapon = EquipManager.equipWeaponRight;
                    if (weapon)
                    {
                        switch (weapon.weaponID)
                        {
                            case WeaponID.Handgun:
                            case WeaponID.Handgun_M19:
                            case WeaponID.Handgun_G17:
                            case WeaponID.Handgun_MPM:
                            case WeaponID.Handgun_Albert:
                            case WeaponID.Magnum:
                            case WeaponID.Handgun_Albert_Reward:
                                {
                                    isFire = true;
                                    break;
                                }
                        }
                    }
                    if (!isFire && !PlayerMovement.isCrouch)
                    {
                        changeDoorState(State.Bothhand, "@DoorSearch find");
                        return;
                    }
                    clearDoor();
                    return;
                }

                changeDoorState(State.Action, "@DoorSearch find");
            }
        }

        /// <summary>
        /// Sweeps from 0.5 m behind the palm to 1 cm past it along facing plus movement, and only
        /// hits on DoorGameObject count. The double cross product (PlayerZ × X) × X equals the
        /// negated part of PlayerZ perpendicular to the joint X axis, so DoorNormal points back at
        /// the player across the door face.
        /// </summary>
        void _updateDoorAction()
        {
            // 撃った手はドア接触SE.
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandDoor(ref handPos, ref handRot, ref palmPos, true, true);
            bool bAttach = false;
            via.vec3 p0 = palmPos - PlayerZ * 0.5f;
            via.vec3 p1 = palmPos + (PlayerZ + MathEx.normalize(MovementController.DesireDeltaPosition)) * 0.01f;
            List<Collision.CollisionSystem.HitResult> results = new List<Collision.CollisionSystem.HitResult>();
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castSphere(PalmRadius, p0, p1, results, Collision.CollisionSystem.Filter.EffectCheckDefault, false))
            {
                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i].GameObject == DoorGameObject)
                    {
                        palmPos = results[i].Position;
                        via.vec3 cross = via.vector.cross(PlayerZ, DoorJoint.AxisX);
                        via.vec3 cross2 = via.vector.cross(cross, DoorJoint.AxisX);
                        DoorNormal = MathEx.normalize(cross2);
                        bAttach = true;
                        callTouchSE(2171420221, palmPos, results[i].MaterialId);
                        break;
                    }
                }
            }
            // On contact, the palm and hand are stored in the door joint's local space so Attach
            // can follow the door. Without contact, the world pose is saved for Release.
            if (bAttach)
            {
                via.vec3 diff = palmPos - JointPalmL.Position;
                handPos = JointHandL.Position + diff;
                via.mat4 invMat = MathEx.inverse(DoorJoint.WorldMatrix);
                DoorPalmOfs = MathEx.multiply(invMat, palmPos);
                DoorHandOfs = MathEx.multiply(invMat, handPos);
                DoorHandRotSave = handRot;
                calcDoorRatio(handPos, false);
            }
            else
            {
                DoorPalmPosSave = palmPos;
                DoorHandPosSave = handPos;
            }
            DoorIKTransition = 1.0f;
            rotateHandDoor(ref handPos, ref handRot, ref palmPos, -1, DoorIKTransition);

            if (isAbortCommon())
            {
                changeDoorState(State.Abort, "@DoorAction abort(common)");
                return;
            }
            if (isUntouchCommon())
            {
                changeDoorState(State.Release, "@DoorAction untouch(common)");
                return;
            }
            if (isUntouchDoorCommon())
            {
                changeDoorState(State.Release, "@DoorAction untouch(doorcommon)");
                return;
            }
            via.vec3 handPosTmp = via.vec3.Zero;
            // Rechecks the door with 95% of the speed reach and without the new-door rule. Losing
            // it releases the hand.
            bool loose = !_findDoor(0.95f, false, ref handPosTmp);
            if (loose)
            {
                changeDoorState(State.Release, "@DoorAction Loose");
                return;
            }
            if (bAttach) changeDoorState(State.Attach, "@DoorAction Attach");
        }

        /// <summary>
        /// The palm starts from the stored joint-local offset moved through the joint's current
        /// matrix. This sweep uses the press filter rather than the effect filter used in Action.
        /// </summary>
        void _updateDoorAttach()
        {
            // 撃った手はドアに触れた音を出さない.
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandDoor(ref handPos, ref handRot, ref palmPos, true, true);
            bool attach = false;
            via.mat4 mat = DoorJoint.WorldMatrix;
            palmPos = MathEx.multiply(mat, DoorPalmOfs);
            via.vec3 p0 = palmPos - PlayerZ * 0.5f;
            via.vec3 p1 = palmPos + (PlayerZ + MathEx.normalize(MovementController.DesireDeltaPosition)) * 0.01f;
            List<Collision.CollisionSystem.HitResult> results = new List<Collision.CollisionSystem.HitResult>();
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castSphere(PalmRadius, p0, p1, results, Collision.CollisionSystem.Filter.PressCheckDefault, false))
            {
                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i].GameObject == DoorGameObject)
                    {
                        attach = true;
                        palmPos = results[i].Position;
                        via.vec3 cross = via.vector.cross(PlayerZ, DoorJoint.AxisX);
                        via.vec3 cross2 = via.vector.cross(cross, DoorJoint.AxisX);
                        DoorNormal = MathEx.normalize(cross2);
                        break;
                    }
                }
            }
            if (attach)
            {
                via.vec3 diff = palmPos - JointPalmL.Position;
                handPos = JointHandL.Position + diff;
                calcDoorRatio(handPos, false);
            }
            DoorIKTransition = 1.0f;
            rotateHandDoor(ref handPos, ref handRot, ref palmPos, 0, DoorIKTransition);

            if (isAbortCommon())
            {
                changeDoorState(State.Abort, "@DoorAttach abort(common)");
                return;
            }
            if (isUntouchCommon())
            {
                changeDoorState(State.Release, "@DoorAttach untouch(common)");
                return;
            }
            if (isUntouchDoorCommon())
            {
                changeDoorState(State.Release, "@DoorAttach untouch(doorcommon)");
                return;
            }
            // Releases when the hand target is beyond 98% of the arm's total length, the same
            // margin used as the IK length limit.
            float ikLen = MathEx.length(handPos - HandIK[L].Joint0.Position);
            if (ikLen > HandIK[L].TotalLength * 0.98f)
            {
                changeDoorState(State.Release, "@DoorAttach IKlimit");
                return;
            }
            // Releases once the hand moves more than 5 cm along the negative X of the object's own
            // transform.
            via.mat4 invPlayerMat = MathEx.inverse(GameObject.Transform.WorldMatrix);
            if (MathEx.multiply(invPlayerMat, handPos).x < -0.05f)
            {
                changeDoorState(State.Release, "@DoorAttach Cross");
                return;
            }
        }

        /// <summary>
        /// Same fade as the wall release, lowering DoorPalmPosSave and DoorHandPosSave, which
        /// Attach last refreshed through mode 0.
        /// </summary>
        void _updateDoorRelease()
        {
            via.vec3 palmPos = JointPalmL.Position;
            via.vec3 handPos = JointHandL.Position;
            via.Quaternion handRot = JointHandL.Rotation;
            adjustHandDoor(ref handPos, ref handRot, ref palmPos, true, true);
            DoorIKTransition *= DoorIKTransitionDump;
            rotateHandDoor(ref handPos, ref handRot, ref palmPos, 1, DoorIKTransition);
            if (DoorIKTransition < 0.1f)
            {
                changeDoorState(State.Search, "@DoorRelease End");
                return;
            }
        }

        /// <summary>
        /// The left-hand target is the animated left hand, offset and rotated in PlayerMatrix axes.
        /// The right hand's rotation and position relative to the left are captured before the left
        /// solve. The right target reads the left hand again after that solve, so if the solve
        /// moved it, the right hand follows. No release checks run here, only abort and finish.
        /// </summary>
        void _updateDoorBothhand()
        {
            via.vec3 initPos = JointHandL.Position;
            via.Quaternion initRot = JointHandL.Rotation;
            via.Quaternion deltaRot = JointHandR.Rotation * MathEx.inverse(JointHandL.Rotation);
            via.vec3 localPosR = MathEx.multiply(MathEx.inverse(JointHandL.WorldMatrix), JointHandR.Position);
            via.vec3 checkRay = DoorBothhandPosAdd;
            float degZ = via.math.deg2rad(DoorBothhandDegAddZ);
            float degX = via.math.deg2rad(DoorBothhandDegAddX);
            float degY = via.math.deg2rad(DoorBothhandDegAddY);
            via.vec3 checkRayW = MathEx.multiplyNormal(PlayerMatrix, checkRay);
            initPos += checkRayW;
            via.mat4 matRotZ = MathEx.makeMatrixAxisAnglePosition(MathEx.getAxisZ(PlayerMatrix), degZ, initPos);
            via.mat4 matRotX = MathEx.makeMatrixAxisAnglePosition(MathEx.getAxisX(PlayerMatrix), degX, initPos);
            via.mat4 matRotY = MathEx.makeMatrixAxisAnglePosition(MathEx.getAxisY(PlayerMatrix), degY, initPos);
            initRot = initRot * via.quaternion.makeRotationMatrix(matRotZ * matRotX * matRotY);
            HandIK[L].Target.Position = initPos;
            HandIK[L].Target.Rotation = initRot;
            HandIK[L].Transition = via.curve.easeInOutCubic(0.0f, 1.0f, DoorBothhandTransition);
            HandIK[L].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
            HandIK[L].LimitLengthRatio = 0.98f;
            HandIK[L].calc();
            HandIK[L].LimitLengthRatio = 1.0f;
            HandIK[R].Target.Rotation = deltaRot * JointHandL.Rotation;
            HandIK[R].Target.Position = MathEx.multiply(JointHandL.WorldMatrix, localPosR);
            HandIK[R].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
            HandIK[R].calc();

            float deltaSec = via.Application.ElapsedSecond;

            bool finish = false;

            // With 0.7 s in and 0.6 s out, the pose takes about 1.3 s plus the one-frame wait. It
            // finishes when the transition drops to 0.01 or below.
            switch (DoorBothhandState)
            {
                case 0:
                    {
                        ++DoorBothhandState;
                        break;
                    }
                case 1:
                    {
                        DoorBothhandTransition += 1.0f / DoorBothhandMoveSecIn * deltaSec;
                        if (DoorBothhandTransition >= 1.0f)
                        {
                            DoorBothhandTransition = 1.0f;
                            ++DoorBothhandState;
                        }
                        break;
                    }
                case 2:
                    {
                        DoorBothhandTransition -= 1.0f / DoorBothhandMoveSecOut * deltaSec;
                        if (DoorBothhandTransition <= 0.01f)
                        {
                            finish = true;
                            DoorBothhandTransition = 0.0f;
                            DoorBothhandState = 0;
                        }
                        break;
                    }
            }

            // Both exits go straight to Search without passing through Abort, so no EndImmediately
            // is sent.
            if (isAbortCommon())
            {
                changeDoorState(State.Search, "@DoorBothhand abort(common)");
                return;
            }
            if (finish)
            {
                changeDoorState(State.Search, "@DoorBothhand Finish");
                return;
            }
        }

        void _updateDoorAbort()
        {
            changeDoorState(State.Search, "@DoorAbort end");
        }

        /// <summary>
        /// Casts against press colliders, skipping the player's own object. The door must be found
        /// through its parent's DoorPush, be neither locked nor opened, have its Z axis within 60°
        /// of either face of the player's facing (|dot| &gt; 0.5), and have its joint X axis away
        /// from the facing (|dot| &lt; 0.75). handPos is set once the first facing test passes,
        /// even when nothing is found.
        /// </summary>
        bool _findDoor(float gain, bool isInit, ref via.vec3 handPos)
        {
            bool find = false;
            via.vec3 checkRay = DoorCheckRay;
            if (PlayerMovement.isCrouch) checkRay += DoorCrouchPosAdd;
            float addZ = DeltaMoveZ / via.Application.ElapsedSecond * DoorCheckRayGain;
            checkRay.z += addZ * gain;
            via.vec3 from = MathEx.multiply(PlayerMatrix, new via.vec3(checkRay.x, checkRay.y, 0.0f));
            via.vec3 to = MathEx.multiply(PlayerMatrix, checkRay);
            Collision.CollisionSystem.HitResult result = new Collision.CollisionSystem.HitResult();
            if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(from, to, GameObject, ref result, Collision.CollisionSystem.Filter.PressCheckDefault, false))
            {
                via.GameObject go = result.GameObject;
                DoorPush doorPush = getDoor(go);
                if (doorPush != null && !isDoorLocked(doorPush) && !isDoorOpened(doorPush))
                {
                    via.vec3 z = go.Transform.AxisZ;
                    float dot = via.vector.dot(PlayerZ, z);
                    if (via.math.fabsf(dot) > 0.5f)
                    {
                        via.Joint j = go.Transform.getJointByHash(DoorJointHash);
                        handPos = result.Position;
                        dot = via.vector.dot(PlayerZ, j.AxisX);
                        if (via.math.fabsf(dot) < 0.75f)
                        {
                            via.vec3 cross = via.vector.cross(PlayerZ, j.AxisX);
                            via.vec3 cross2 = via.vector.cross(cross, j.AxisX);
                            if (isInit)
                            {
                                if (DoorGameObject != go) find = true;
                            }
                            else
                            {
                                find = true;
                            }
                            if (find)
                            {
                                DoorGameObject = go;
                                DoorJoint = j;
                                DoorNormal = MathEx.normalize(cross2);
                            }
                        }
                    }
                }
            }
            return find;
        }

        void clearDoor()
        {
            DoorGameObject = null;
            DoorJoint = null;
            DoorNormal = via.vec3.Zero;
        }

        void calcDoorRatio(via.vec3 handPos, bool init)
        {
            // The sign argument is +1 for hinge 0 and −1 for hinge 1.
            NearRatio = calcNearRollRatio(handPos, DoorGameObject.Transform.Position, DoorWidth, DoorHinge == 0 ? 1.0f : -1.0f);
            DoorAngle = MathEx.angle(-PlayerZ, DoorNormal, via.vec3.AxisY);
            DoorRatioAim = via.math.clamp((-1.0f * DoorAngle) / via.math.deg2rad(DoorNormDegree), -1.0f, 1.0f);
            // Opposite signs are averaged: NearRatio 0.6 and an aim of −0.4 give 0.1. With the
            // same sign, the larger magnitude is kept.
            if (NearRatio * DoorRatioAim < 0.0f)
            {
                DoorRatioAim = 0.5f * (NearRatio + DoorRatioAim);
            }
            else
            {
                if (via.math.fabsf(NearRatio) > via.math.fabsf(DoorRatioAim)) DoorRatioAim = NearRatio;
            }
            // Hinge 1 limits the ratio to [−1, 0.3] and hinge 0 to [−0.3, 1], allowing only a
            // small turn toward the other side. Easing at 5 per second closes about 1/12 of the
            // gap per frame at 60 fps.
            if (DoorHinge == 1) DoorRatioAim = via.math.clamp(DoorRatioAim, -1.0f, 0.3f);
            else DoorRatioAim = via.math.clamp(DoorRatioAim, -0.3f, 1.0f);
            if (init) DoorRatio = DoorRatioAim;
            else DoorRatio += (DoorRatioAim - DoorRatio) * 5.0f * via.Application.ElapsedSecond;
        }

        /// <summary>
        /// Same rules as adjustHandWall, using the door's stance offsets.
        /// </summary>
        void adjustHandDoor(ref via.vec3 handPos, ref via.Quaternion handRot, ref via.vec3 palmPos, bool bPos, bool bRot)
        {
            if (!IsHandPosRotAdjust) return;
            via.vec3 posAdd;
            float degAdd;
            if (PlayerMovement.isCrouch)
            {
                posAdd = DoorCrouchPosAdd;
                degAdd = via.math.deg2rad(DoorCrouchDegAdd);
            }
            else
            {
                posAdd = DoorStandPosAdd;
                degAdd = via.math.deg2rad(DoorStandDegAdd);
            }
            if (bPos)
            {
                if (posAdd != via.vec3.Zero)
                {
                    via.vec3 wPos = MathEx.multiplyNormal(PlayerMatrix, posAdd);
                    palmPos += wPos;
                    handPos += wPos;
                }
            }
            if (bRot)
            {
                if (degAdd != 0.0f)
                {
                    via.mat4 mat = MathEx.makeMatrixAxisAnglePosition(MathEx.getAxisX(PlayerMatrix), degAdd, handPos);
                    handRot *= via.quaternion.makeRotationMatrix(mat);
                }
            }
        }

        /// <summary>
        /// Mode 0 rebuilds the contact pose from the door joint and stores it as the release start
        /// point. The other modes match rotateHandWall but use DoorNormal, DoorAngle and DoorRatio.
        /// </summary>
        void rotateHandDoor(ref via.vec3 handPos, ref via.Quaternion handRot, ref via.vec3 palmPos, int mode, float transition)
        {
            switch (mode)
            {
                case 0:
                    {
                        via.mat4 mat = DoorJoint.WorldMatrix;
                        palmPos = MathEx.multiply(mat, DoorPalmOfs);
                        handPos = MathEx.multiply(mat, DoorHandOfs);
                        if (PlayerMovement.isCrouch) handRot = DoorHandRotSave;
                        DoorPalmPosSave = palmPos;
                        DoorHandPosSave = handPos;
                        break;
                    }
                case 1:
                    {
                        DoorPalmPosSave.y -= 0.8f * via.Application.ElapsedSecond;
                        DoorHandPosSave.y -= 0.8f * via.Application.ElapsedSecond;
                        if (PlayerMovement.isCrouch)
                        {
                            handRot = DoorHandRotSave;
                        }
                        palmPos = DoorPalmPosSave;
                        handPos = DoorHandPosSave;
                        break;
                    }
                default:
                    {
                        palmPos = JointPalmL.Position;
                        handPos = JointHandL.Position;
                        adjustHandDoor(ref handPos, ref handRot, ref palmPos, true, false);
                        break;
                    }
            }
            adjustHandDoor(ref handPos, ref handRot, ref palmPos, false, true);
            HandIK[L].Transition = transition;
            _commonRotateHand(ref handPos, ref handRot, palmPos, DoorNormal, DoorAngle, DoorRatio, via.math.deg2rad(DoorRollDegree));
            _commonCalculateIK(handPos, handRot, DoorRatio * DoorIKTransition, via.math.deg2rad(DoorRollDegree) * -0.5f);
        }

        /// <summary>
        /// The DoorPush is looked for on the parent of the hit collider's object; a hit object
        /// without a parent yields null.
        /// </summary>
        DoorPush getDoor(via.GameObject gameObject)
        {
            if (gameObject == null || gameObject.Transform.Parent == null) return null;
            via.GameObject go = gameObject.Transform.Parent.GameObject;
            DoorPush dpush = go.getComponent<DoorPush>();
            return dpush;
        }

        bool isDoorLocked(DoorPush doorPush)
        {
            if (doorPush == null) return false;
            if (doorPush.doorState != DoorPush.State.Locked) return false;
            return true;
        }

        bool isDoorOpened(DoorPush doorPush)
        {
            if (doorPush == null) return false;
            if (doorPush.doorState != DoorPush.State.Opened) return false;
            return true;
        }

        /// <summary>
        /// The left test runs last, so it wins if both side tests pass. The width is twice the X
        /// extent of the first press-layer collider; if that collider is not a box, the width stays
        /// 0.
        /// </summary>
        void calcDoorShape()
        {
            DoorHinge = 0;
            if (MathEx.isRightDeg(GameObject.Transform, DoorGameObject.Transform.Position, 180.0f)) DoorHinge = 0;
            if (MathEx.isLeftDeg(GameObject.Transform, DoorGameObject.Transform.Position, 180.0f)) DoorHinge = 1;
            DoorWidth = 0.0f;
            via.physics.Colliders colliders = DoorGameObject.getComponent<via.physics.Colliders>();
            for (uint i = 0; i < colliders.getCollidersCount(); i++)
            {
                via.physics.Collider col = colliders.getCollider(i);
                uint layer = col.FilterInfo.Layer;
                if (layer == Collision.CollisionSystem.Layer.Press)
                {
                    if (col.Shape.ShapeType != via.physics.ShapeType.Box) break;
                    via.physics.BoxShape shape = col.Shape as via.physics.BoxShape;
                    DoorWidth = shape.Box.Extent.x * 2.0f;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the DoorWidth field for the width. Example: width 1.0 and a hand 0.3 m from the
        /// door origin horizontally give 0.7, or −0.7 for hinge 1. Beyond DoorWidth the value
        /// crosses zero and is not clamped here.
        /// </summary>
        float calcNearRollRatio(via.vec3 handPos, via.vec3 doorPos, float doorW, float rollSign)
        {
            via.vec3 v = handPos - doorPos;
            v.y = 0.0f;
            float len = MathEx.length(v);
            float ratio = 1.0f - len / DoorWidth;
            return ratio * rollSign;
        }

        void infoLog(string msg)
        {
        }

    }
}
