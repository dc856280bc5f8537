/*
 * Moves a hand-target object from game-pad tracking and blends E3PlayerIK arm and spine weights in
 * and out. The target is a child found by name, and its position comes from _PosInternal passed
 * through E3PlayerHandPos.getHandPos. Until the pad's tracking is initialized, the target just
 * follows the midpoint of the two wrist joints. After that, update derives _PosInternal from pad
 * positions (and, in one mode, the headset position) and lateUpdate moves and rotates the target.
 * lateUpdate then ramps ArmBlendRate and SpineBlendRate between 0 and 1 over _FrameNumChangeActive
 * frames whenever the arm or body flag flips. Tracker status events and VR position resets rebase
 * the pad origin.
 */
using System;
using app;
using app.vr;
using via;
using via.attribute;
using via.hid;
using via.hid.hmd;

namespace AppE3
{
    /// <summary>
    /// プレイヤーにブレンディングアニメーションを適用するクラス
    /// </summary>
    [UpdateOrderAttribute(20)]
    public class E3PlayerBlend : Behavior
    {
        /// <summary>
        /// Name of the child object searched for in start to act as the hand target.
        /// </summary>
        private readonly string _NameTrackingObject = "TrackingTarget";

        [DataMember][DisplayNameAttribute("腕の制御をするかどうか")]
        private bool _IsActiveBlendArm = false;

        [DataMember][DisplayNameAttribute("体の制御をするかどうか")]
        private bool _IsActiveBlendBody = false;

        /// <summary>
        /// Must be at least 1, because the ramp step is divided by it. With 4, switching a blend on
        /// or off takes four late updates.
        /// </summary>
        [DataMember][DisplayNameAttribute("制御オンオフの遷移フレーム数(1以上を設定)")]
        private uint _FrameNumChangeActive = 1;

        /// <summary>
        /// At 0 or 1 the target jumps to each new position. Larger values make updateTrackingTarget
        /// step the target toward an averaged position over that many frames.
        /// </summary>
        [DataMember][DisplayNameAttribute("何フレーム毎にオブジェクトの目標座標を更新するか")]
        private uint _FrameNumUpdateObjTargetPos = 1;

        private GameObject _ObjTrackingTarget = null;

        private E3PlayerHandPos _PlayerHandPos = null;

        private E3PlayerIK _PlayerIK = null;

        private E3MorpheusCameraTracking _CameraTracking = null;

        /// <summary>
        /// Arm ramp state: _BlendRateArm is the weight in [0, 1] and _DimRateArm the per-frame
        /// step. _OldIsActiveBlendArm is the last seen flag used to detect flips, and
        /// _IsChangeRatioArm says a ramp is running. _IsIncreaseArm gives the direction and the
        /// counter holds frames into the ramp. The body fields below mirror these.
        /// </summary>
        private float _BlendRateArm = 0.0f;

        private float _DimRateArm = 0.0f;

        private bool _OldIsActiveBlendArm = false;

        private bool _IsChangeRatioArm = false;

        private bool _IsIncreaseArm = true;

        private uint _FrameCountChangeActiveArm = 0;

        private float _BlendRateBody = 0.0f;

        private float _DimRateBody = 0.0f;

        private bool _OldIsActiveBlendBody = false;

        private bool _IsChangeRatioBody = false;

        private bool _IsIncreaseBody = true;

        private uint _FrameCountChangeActiveBody = 0;

        private Joint _RightWrist = null;

        private Joint _LeftWrist = null;

        /// <summary>
        /// Joint name hashes used in start to find the wrists, whose midpoint is the fallback and
        /// root hand position.
        /// </summary>
        private uint _RightWristJointHash = str.makeHash("R_Hand_upper");

        private uint _LeftWristJointHash = str.makeHash("L_Hand_upper");

        /// <summary>
        /// Each latches true once. The headset flag gates the body ramp, and the pad flag gates the
        /// arm ramp and pad-driven target movement.
        /// </summary>
        private bool _IsInitedTrackingHMD = false;

        private bool _IsInitedTrackingDS4 = false;

        /// <summary>
        /// Set when the pad reported tracking before its position was valid; update finishes the
        /// initialization once the position becomes valid.
        /// </summary>
        private bool _IsPendingInitTrackingDS4 = false;

        /// <summary>
        /// Wrist midpoint captured at pad init, the base that the legacy mode adds pad movement to.
        /// </summary>
        private vec3 _PosJointRoot = vec3.Zero;

        /// <summary>
        /// Pad position captured at init; the legacy mode subtracts it to get pad movement since
        /// then.
        /// </summary>
        private vec3 _DefaultTrackingPos = vec3.Zero;

        /// <summary>
        /// Hand input point fed to getHandPos to place the target.
        /// </summary>
        private vec3 _PosInternal = vec3.Zero;

        /// <summary>
        /// Frame counter for target smoothing. _PosObjTarget accumulates positions and
        /// _VecObjTarget is the per-frame step.
        /// </summary>
        private uint _FrameCountUpdateObjTargetPos = 0;

        private vec3 _PosObjTarget = vec3.Zero;

        private vec3 _VecObjTarget = vec3.Zero;

        private vec3 _OldPos = vec3.Zero;

        private vec3 _OldDir = vec3.Zero;

        public override void awake()
        {
            base.awake();
        }

        public override void start()
        {
            base.start();

            // Each missing piece returns early, so the event listeners at the end are subscribed
            // only when the wrists, both components and the target object are all found.
            this._RightWrist = this.GameObject.Transform.getJointByHash(this._RightWristJointHash);
            if (null == this._RightWrist)
            {
                return;
            }
            this._LeftWrist = this.GameObject.Transform.getJointByHash(this._LeftWristJointHash);
            if (null == this._LeftWrist)
            {
                return;
            }
            this._PosJointRoot = this.calcWristPos();
            this._PosInternal = this._PosJointRoot;

            this._PlayerHandPos = this.GameObject.getComponent<E3PlayerHandPos>();
            if(null == this._PlayerHandPos)
            {
                return;
            }

            this._PlayerIK = this.GameObject.getComponent<E3PlayerIK>();
            if (null == this._PlayerIK)
            {
                return;
            }

            via.hid.hmd.MorpheusDevice morpheus = via.hid.hmd.Morpheus.Device;
            if (null == this._ObjTrackingTarget)
            {
                this._ObjTrackingTarget = Util.findChild(this.GameObject, this._NameTrackingObject);
                if (null == this._ObjTrackingTarget)
                {
                    return;
                }
            }

            // Puts the target at the hand position for the current wrist midpoint before any
            // tracking arrives.
            E3PlayerHandPos.stRange posTarget = this._PlayerHandPos.getHandPos(this._PosInternal);
            this._ObjTrackingTarget.Transform.Position = posTarget.pos;
            // Without a connected headset, both blends are forced off and both weights zeroed, so
            // the IK starts unblended.
            if (false == this.isMorpheusEnable())
            {
                this._IsActiveBlendArm = false;
                this._PlayerIK.ArmBlendRate = 0.0f;
                this._BlendRateArm = 0.0f;
                this._IsActiveBlendBody = false;
                this._PlayerIK.SpineBlendRate = 0.0f;
                this._BlendRateBody = 0.0f;
            }
            // Blends switched off in the inspector also start at weight 0, so no ramp is needed
            // for them.
            if (false == this._IsActiveBlendArm)
            {
                this._PlayerIK.ArmBlendRate = 0.0f;
                this._BlendRateArm = 0.0f;
            }
            if (false == this._IsActiveBlendBody)
            {
                this._PlayerIK.SpineBlendRate = 0.0f;
                this._BlendRateBody = 0.0f;
            }

            if (null == this._ObjTrackingTarget)
            {
                return;
            }
            // The target's children are neither drawn nor updated.
            foreach(Transform child in this._ObjTrackingTarget.Transform.Children)
            {
                child.GameObject.DrawSelf = false;
                child.GameObject.UpdateSelf = false;
            }

            // The first camera tracker in the main scene. Without one, the headset-relative mode
            // in processUpdate_UpdatePosInternal leaves _PosInternal unchanged.
            E3MorpheusCameraTracking[] trackers = via.SceneManager.MainScene.findComponents<E3MorpheusCameraTracking>();
            if (trackers != null && trackers.Length > 0)
            {
                this._CameraTracking = trackers[0];
            }

            VrServiceBase<VrTrackerService>.Instance.HMD.StatusChanged += onInitTrackingHMD;
            VrServiceBase<VrTrackerService>.Instance.GamePad.StatusChanged += onInitTrackingDS4;
            SystemService.VrPositionReset += InitTrackingDS4;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            VrServiceBase<VrTrackerService>.Instance.HMD.StatusChanged -= onInitTrackingHMD;
            VrServiceBase<VrTrackerService>.Instance.GamePad.StatusChanged -= onInitTrackingDS4;
            SystemService.VrPositionReset -= InitTrackingDS4;
        }

        public override void update()
        {
            base.update();

            bool isMrEnable = this.isMorpheusEnable();

            // Stops here if start returned before finding the target or the IK component.
            if (null == this._ObjTrackingTarget || null == this._PlayerIK)
            {
                return;
            }
            // A tracked status change that came before the pad position was valid is taken up
            // once the position is.
            if (this._IsPendingInitTrackingDS4 && false == this._IsInitedTrackingDS4 && this.isTrackingPosition())
            {
                this._IsInitedTrackingDS4 = true;
                this.InitTrackingDS4();
            }
            // Before pad init, the target is pinned to the wrist midpoint with HandDirection off,
            // and the method returns so no pad data is read.
            if (false == this._IsInitedTrackingDS4)
            {
                this._PosInternal = this.calcWristPos();
                this._ObjTrackingTarget.Transform.Position = this._PosInternal;
                this._PlayerIK.HandDirection = false;
                return;
            }
            // Frames where the pad position isn't valid keep the previous _PosInternal.
            if (this.isTrackingPosition() && this._IsInitedTrackingDS4)
            {
                this.processUpdate_UpdatePosInternal();
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            if (null == this._PlayerIK)
            {
                return;
            }
            // The target is moved first, then the arm and body weights are advanced, each once per
            // late update.
            this.updateTrackingTarget();
            this.processLateUpdate_UpdateArmBlendParam();
            this.processLateUpdate_UpdateBodyBlendParam();
        }

        public void onInitTrackingHMD(VrTrackerBase device, VrTrackerResultData.Status status)
        {
            // Latches on the first status event where the headset is tracking; the status value
            // itself is not checked.
            if (false == device.Tracking)
            {
                return;
            }
            if (this._IsInitedTrackingHMD)
            {
                return;
            }
            this._IsInitedTrackingHMD = true;
        }

        public void onInitTrackingDS4(VrTrackerBase device, VrTrackerResultData.Status status)
        {
            if (false == device.Tracking)
            {
                return;
            }
            if (this._IsInitedTrackingDS4)
            {
                return;
            }
            // The pad reports tracking but its position isn't valid yet, so initialization is
            // deferred to update through the pending flag.
            if (false == this.isTrackingPosition())
            {
                this._IsPendingInitTrackingDS4 = true;
                return;
            }
            this._IsInitedTrackingDS4 = true;
            this.InitTrackingDS4();
        }

        /// <summary>
        /// Also runs on every VR position reset and rebases the wrist root, the target and the pad
        /// origin. It does nothing unless the pad position is valid, and it doesn't set
        /// _IsInitedTrackingDS4 itself.
        /// </summary>
        public void InitTrackingDS4()
        {
            if (false == this.isTrackingPosition())
            {
                return;
            }
            this._PlayerIK.HandDirection = true;
            this._PosJointRoot = this.calcWristPos();
            this._PosInternal = this._PosJointRoot;
            
            E3PlayerHandPos.stRange posTarget = this._PlayerHandPos.getHandPos(this._PosInternal);
            this._ObjTrackingTarget.Transform.Position = posTarget.pos;

            // Legacy-mode movement is measured from this pad position, so right after init the pad
            // offset is zero and _PosInternal equals the wrist midpoint.
            this._DefaultTrackingPos = this.getPadTrackingPosition();
        }

        /// <summary>
        /// Only switches blends on, never off. The flip is noticed in lateUpdate, which then ramps
        /// the weight up.
        /// </summary>
        public void forceActivateBlend(bool arm, bool body)
        {
            if (arm)
            {
                this._IsActiveBlendArm = true;
            }
            if (body)
            {
                this._IsActiveBlendBody = true;
            }
        }

        /// <summary>
        /// 腕のブレンド値を更新する
        /// </summary>
        private void updateBlendRateArm()
        {
            // Before pad init the ramp is held: _IsChangeRatioArm stays true, and the caller keeps
            // writing the unchanged _BlendRateArm.
            if (false == this._IsInitedTrackingDS4)
            {
                return;
            }
            if (this._IsIncreaseArm)
            {
                this._BlendRateArm = this._BlendRateArm + this._DimRateArm;
                // An overshoot is clamped, and the counter jumps to the frame count so the
                // finishing block below runs this same frame.
                if (1.0f < this._BlendRateArm)
                {
                    this._BlendRateArm = 1.0f;
                    this._FrameCountChangeActiveArm = this._FrameNumChangeActive;
                }
            }
            else
            {
                this._BlendRateArm = this._BlendRateArm - this._DimRateArm;
                if (0.0f > this._BlendRateArm)
                {
                    this._BlendRateArm = 0.0f;
                    this._FrameCountChangeActiveArm = this._FrameNumChangeActive;
                }
            }
            // Example with _FrameNumChangeActive 4 ramping up from 0 with step 0.25: the rate goes
            // 0.25, 0.5, 0.75, then on the fourth frame the counter reaches 4, so the rate snaps
            // to 1.0 and the ramp stops.
            this._FrameCountChangeActiveArm++;
            if (this._FrameCountChangeActiveArm >= this._FrameNumChangeActive)
            {
                if (this._IsIncreaseArm)
                {
                    this._BlendRateArm = 1.0f;
                }
                else
                {
                    this._BlendRateArm = 0.0f;
                }
                this._DimRateArm = 0.0f;
                // Direction flips after finishing, but the next flip detected in
                // processLateUpdate_UpdateArmBlendParam sets the direction again explicitly.
                this._IsIncreaseArm = !this._IsIncreaseArm;
                this._FrameCountChangeActiveArm = 0;
                this._IsChangeRatioArm = false;
            }
        }

        /// <summary>
        /// 体のブレンド値を更新する
        /// </summary>
        private void updateBlendRateBody()
        {
            // The body ramp waits for the headset's first tracking event instead of the pad's.
            if (false == this._IsInitedTrackingHMD)
            {
                return;
            }
            if (this._IsIncreaseBody)
            {
                this._BlendRateBody = this._BlendRateBody + this._DimRateBody;
                if (1.0f < this._BlendRateBody)
                {
                    this._BlendRateBody = 1.0f;
                    this._FrameCountChangeActiveBody = this._FrameNumChangeActive;
                }
            }
            else
            {
                this._BlendRateBody = this._BlendRateBody - this._DimRateBody;
                if (0.0f > this._BlendRateBody)
                {
                    this._BlendRateBody = 0.0f;
                    this._FrameCountChangeActiveBody = this._FrameNumChangeActive;
                }
            }
            this._FrameCountChangeActiveBody++;
            if (this._FrameCountChangeActiveBody >= this._FrameNumChangeActive)
            {
                if (this._IsIncreaseBody)
                {
                    this._BlendRateBody = 1.0f;
                }
                else
                {
                    this._BlendRateBody = 0.0f;
                }
                this._DimRateBody = 0.0f;
                this._IsIncreaseBody = !this._IsIncreaseBody;
                this._FrameCountChangeActiveBody = 0;
                this._IsChangeRatioBody = false;
            }
        }

        private vec3 calcWristPos()
        {
            if (null == this._RightWrist)
            {
                return vec3.Zero;
            }
            if (null == this._LeftWrist)
            {
                return vec3.Zero;
            }
            // Midpoint of the two wrists. Returns zero when either joint was not found.
            return (this._RightWrist.Position + this._LeftWrist.Position) / 2.0f;
        }
        private vec3 getHmdTrackingPosition()
        {
            if (false == this.isTrackingEnable())
            {
                return vec3.Zero;
            }
            // Zero when the headset has no result data or isn't tracking.
            return VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.HeadPose.Position;
        }
        private vec3 getPadTrackingPosition()
        {
            if (false == this.isTrackingPosition())
            {
                return vec3.Zero;
            }
            // Zero unless isTrackingPosition holds, so callers get zero rather than an invalid pad
            // pose.
            return VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData.DevicePose.Position;
        }

        private bool isMorpheusEnable()
        {
            via.hid.hmd.MorpheusDevice morpheus = via.hid.hmd.Morpheus.Device;
            if (morpheus == null)
            {
                return false;
            }
            // A present but disconnected device counts as not enabled.
            return morpheus.Connecting;
        }
        private bool isTrackingEnable()
        {
            if (null == VrServiceBase<VrTrackerService>.Instance.HMD.ResultData)
            {
                return false;
            }
            return VrServiceBase<VrTrackerService>.Instance.HMD.Tracking;
        }
        private bool isTrackingPosition()
        {
            if (null == VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData)
            {
                return false;
            }
            // True only with a connected headset and the pad's position validation Active.
            return this.isMorpheusEnable() &&
                   VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData.PositionValidattion == VrTrackerResultData.Validation.Active;
        }
        private bool isTrackingOrientation()
        {
            if (null == VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData)
            {
                return false;
            }
            return this.isMorpheusEnable() &&
                   VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData.OrientationValidation == VrTrackerResultData.Validation.Active;
        }
        /// <summary>
        /// オブジェクトの目標座標を更新する
        /// </summary>
        private void updateTrackingTarget()
        {
            if (null == this._ObjTrackingTarget)
            {
                return;
            }
            // Same fallback as update before pad init, repeated here so the target is pinned to
            // the wrists in both phases of the frame.
            if (false == this._IsInitedTrackingDS4)
            {
                this._PosInternal = this.calcWristPos();
                this._ObjTrackingTarget.Transform.Position = this._PosInternal;
                this._PlayerIK.HandDirection = false;
                return;
            }

            // モーフィアスが有効出ない場合は意図しない更新をしないようにする
            if (false == this.isMorpheusEnable())
            {
                return;
            }

            E3PlayerHandPos.stRange posTarget = this._PlayerHandPos.getHandPos(this._PosInternal);
            vec3 posNew = posTarget.pos;
            // Keeps the last hand position and its change since the previous frame.
            vec3 dirNew = posNew - this._OldPos;
            this._OldDir = dirNew;
            this._OldPos = posNew;
            if (1 >= this._FrameNumUpdateObjTargetPos)
            {
                this._ObjTrackingTarget.Transform.Position = posNew;
            }
            else
            {
                if (this._FrameNumUpdateObjTargetPos <= this._FrameCountUpdateObjTargetPos)
                {
                    // Once the counter reaches the frame count, the accumulated value is divided
                    // into an average, and the step is set to cover the gap from the current
                    // target in N frames. Example: N = 4 with the average 0.4 away gives 0.1 per
                    // frame, applied on this frame and the next three.
                    this._PosObjTarget = this._PosObjTarget / this._FrameNumUpdateObjTargetPos;
                    this._VecObjTarget = (this._PosObjTarget - this._ObjTrackingTarget.Transform.Position) / this._FrameNumUpdateObjTargetPos;
                    this._FrameCountUpdateObjTargetPos = 0;
                }
                else
                {
                    this._PosObjTarget = this._PosObjTarget + posNew;
                }
                // The step is added every frame, so the target glides toward the last average
                // instead of jumping.
                this._ObjTrackingTarget.Transform.Position = this._ObjTrackingTarget.Transform.Position + this._VecObjTarget;
                this._FrameCountUpdateObjTargetPos++;
            }

            if (null != VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData &&
                true == VrServiceBase<VrTrackerService>.Instance.GamePad.Tracking &&
                VrTrackerResultData.Validation.Active == VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData.PositionValidattion)
            {
                // Target rotation is the pad's orientation followed by a Y turn of RotateAngle
                // plus 180 degrees; RotateAngle is added to a radian value here.
                this._ObjTrackingTarget.Transform.Rotation = Quaternion.Identity * VrServiceBase<VrTrackerService>.Instance.GamePad.ResultData.DevicePose.Orientation * quaternion.makeRotationAxis(vec3.AxisY, this._PlayerHandPos.RotateAngle + math.deg2rad(180.0f));
            }
        }

        /// <summary>
        /// 制御をオフにする
        /// </summary>
        private void processUpdate_DisActivateBlend()
        {
            // A first call clears the active flags so lateUpdate ramps the weights down. When a
            // flag is already off, its weight is zeroed at once.
            if (this._IsActiveBlendArm)
            {
                this._IsActiveBlendArm = false;
            }
            else
            {
                this._PlayerIK.ArmBlendRate = 0.0f;
                this._BlendRateArm = 0.0f;
            }
            if (this._IsActiveBlendBody)
            {
                this._IsActiveBlendBody = false;
            }
            else
            {
                this._PlayerIK.SpineBlendRate = 0.0f;
                this._BlendRateBody = 0.0f;
            }
        }

        /// <summary>
        /// 内部位置を更新する
        /// </summary>
        private void processUpdate_UpdatePosInternal()
        {
            if (E3Config.UseNewDualshock4Tracking)
            {
                // Needs the camera tracker and both devices tracking; otherwise _PosInternal keeps
                // its last value.
                if (this._CameraTracking != null && VrServiceBase<VrTrackerService>.Instance.GamePad.Tracking && VrServiceBase<VrTrackerService>.Instance.HMD.Tracking)
                {
                    vec3 posTrackingHmd = this.getHmdTrackingPosition();
                    vec3 posTrackingPad = this.getPadTrackingPosition();
                    vec3 difference = posTrackingPad - posTrackingHmd;
                    
                    float angleWorldRot = this._CameraTracking.WorldRotationY;
                    Quaternion quaWorldRot = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(angleWorldRot));
                    // The pad's offset from the head is turned by the same Y angle the camera
                    // tracker applies to head positions, so it lines up with the camera's world
                    // space.
                    difference = vector.transform(difference, quaWorldRot);

                    // The hand point is placed relative to the camera tracker object's position
                    // rather than the wrist root.
                    this._PosInternal = this._CameraTracking.GameObject.Transform.Position + difference;
                }
            }
            else
            {
                // Legacy mode takes the pad movement since init and turns it by RotateAngle about
                // Y.
                vec3 intDif = this.getPadTrackingPosition() - this._DefaultTrackingPos;
                vec3 rotatedIntDif = vector.transform(intDif, quaternion.makeRotationAxis(vec3.AxisY, this._PlayerHandPos.RotateAngle));
                // Negating x and z is the same as a further 180-degree turn about Y. With
                // RotateAngle 0, a pad move of +0.1 in x moves the hand point 0.1 in -x.
                rotatedIntDif.x = rotatedIntDif.x * (-1.0f); rotatedIntDif.z = rotatedIntDif.z * (-1.0f);
                this._PosInternal = this._PosJointRoot + rotatedIntDif;
            }
        }

        /// <summary>
        /// レンダーブレンドパラメータを更新する
        /// </summary>
        public void processLateUpdate_UpdateArmBlendParam()
        {
            // A flip of the flag since the last late update starts a new ramp.
            if (this._OldIsActiveBlendArm != this._IsActiveBlendArm)
            {
                this.isMorpheusEnable();
                this._IsChangeRatioArm = true;
                if (this._OldIsActiveBlendArm)
                {
                    // The step is taken from the IK component's current weight, so a reversal
                    // partway through continues from there. For example, a weight of 0.6 switching
                    // off over 4 frames gives a step of 0.15.
                    this._DimRateArm = this._PlayerIK.ArmBlendRate / this._FrameNumChangeActive;
                    this._IsIncreaseArm = false;
                }
                else
                {
                    this._DimRateArm = (1.0f - this._PlayerIK.ArmBlendRate) / this._FrameNumChangeActive;
                    this._IsIncreaseArm = true;
                }
                this._FrameCountChangeActiveArm = 0;
                // Records the flag so the ramp starts only once per flip.
                this._OldIsActiveBlendArm = this._IsActiveBlendArm;
            }
            if (this._IsChangeRatioArm)
            {
                this.updateBlendRateArm();
                // The IK weight is written only while a ramp runs, so other writes to ArmBlendRate
                // persist between ramps.
                this._PlayerIK.ArmBlendRate = this._BlendRateArm;
            }
        }

        /// <summary>
        /// レンダーブレンドパラメータを更新する
        /// </summary>
        public void processLateUpdate_UpdateBodyBlendParam()
        {
            if (this._OldIsActiveBlendBody != this._IsActiveBlendBody)
            {
                bool ret = this.isMorpheusEnable();
                // A body flip while the headset is disconnected clears the flag and records it as
                // the last seen value.
                if (ret == false)
                {
                    this._IsActiveBlendBody = false;
                }
                this._IsChangeRatioBody = true;
                if (this._OldIsActiveBlendBody)
                {
                    this._DimRateBody = this._PlayerIK.SpineBlendRate / this._FrameNumChangeActive;
                    this._IsIncreaseBody = false;
                }
                else
                {
                    this._DimRateBody = (1.0f - this._PlayerIK.SpineBlendRate) / this._FrameNumChangeActive;
                    this._IsIncreaseBody = true;
                }
                this._FrameCountChangeActiveBody = 0;
                this._OldIsActiveBlendBody = this._IsActiveBlendBody;
            }
            if (this._IsChangeRatioBody)
            {
                this.updateBlendRateBody();
                this._PlayerIK.SpineBlendRate = this._BlendRateBody;
            }
        }

        private float calcAngle(vec3 a, vec3 b)
        {
            vec3 outerProduct = this.calcOuterProduct(a, b);
            float innerProduct = this.calcInnerProduct(a, b);
            // n is the length of the cross product and d the product of the two lengths, so n/d is
            // the sine of the angle between the vectors.
            float n = math.sqrt(math.powf(outerProduct.x, 2) + math.powf(outerProduct.y, 2) + math.powf(outerProduct.z, 2));
            float d = math.sqrt(math.powf(a.x, 2) + math.powf(a.y, 2) + math.powf(a.z, 2)) * math.sqrt(math.powf(b.x, 2) + math.powf(b.y, 2) + math.powf(b.z, 2));
            if (d.Equals(0.0f))
            {
                // When either vector has zero length, the angle is reported as 0.
                return 0.0f;
            }
            float ret_theta = math.asin(n / d);
            if (float.IsNaN(ret_theta))
            {
                // If rounding pushes n/d slightly past 1, asin gives NaN, and the result is set to
                // a right angle.
                ret_theta = math.asin(1.0f);
            }
            if (innerProduct < 0.0f)
            {
                // asin only covers 0 to π/2, so a negative dot product selects the obtuse angle.
                // Example: a = (1,0,0) and b = (-1,1,0) give n/d ≈ 0.707 and asin = π/4; the dot
                // product is -1, so the result is 3π/4.
                ret_theta = math.PI - ret_theta;
            }
            return ret_theta;
        }

        private vec3 calcOuterProduct(vec3 a, vec3 b)
        {
            // Cross product a × b.
            return new vec3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        private float calcInnerProduct(vec3 a, vec3 b)
        {
            // Dot product of a and b.
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        private Quaternion calcQuaternion(vec3 a, vec3 b)
        {
            vec3 outer = this.calcOuterProduct(a, b);
            outer = MathEx.normalize(outer);
            float angle = this.calcAngle(a, b);
            // Rotation about the normalized cross-product axis, perpendicular to both vectors, by
            // the angle from calcAngle.
            return quaternion.makeRotationAxis(outer, angle);
        }
    }
}
