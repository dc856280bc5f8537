/*
 * Keeps each eye's local pose in step with the HMD tracker during stereo mode, with an optional
 * override of eye spacing. Every stereo frame with valid eyes, it first applies any override, then
 * writes the tracker's eye positions unless the override is on, then always writes the tracker's
 * eye rotations. The _Old fields hold the previous frame's override state and value, so override
 * positions are rewritten only on a toggle or a change.
 */
using via;
using via.attribute;

namespace app.vr
{
    class VrEyePositionController : VrBehavior
    {
        [VolatileDataMember]
        [Description("瞳孔間距離のオーバーライド")]
        private bool _OverrideIPDEnable;
        private bool _OldOverrideIPDEnable = false;
        private float _OldOverrideIPD = 0;

        public bool OverrideIPDEnable { get { return _OverrideIPDEnable; } set { _OverrideIPDEnable = value; } }

        [DataMember]
        [via.attribute.Slider(0, 100, TickFrequency = 0.01f)]
        [Description("瞳孔間距離（単位：cm）")]
        private float _OverrideIPD = 50.0f;

        /// <summary>
        /// The property clamps the value to 0 through 100, the same range as the slider.
        /// </summary>
        public float OverrideIPD { get { return _OverrideIPD; } set { _OverrideIPD = via.math.clamp(value, 0, 100); } }

        protected override void onStereoMode()
        {
            base.onStereoMode();

            if (CameraService.BinocularEyes == null) { return; }
            if (!CameraService.BinocularEyes.Valid) { return; }
            applyOverrideIPD();

            setSystemDefaultPosition();
            setSystemDefaultRotation();
        }

        private void updateDip()
        {
        }

        //システムデフォルトIPDに戻す
        private void setSystemDefaultPosition()
        {
            if (!DeviceService.Enabled || !CameraService.Enabled || CameraService.BinocularEyes == null) { return; }

            // オーバーライドが有効ならなにもしない
            if (OverrideIPDEnable) { return; }

            setSystemDefaultPosition(Eye.Left);
            setSystemDefaultPosition(Eye.Right);
        }

        //システムデフォルトIPDに戻す
        private void setSystemDefaultPosition(Eye eye)
        {
            if (eye == Eye.Left)
            {
                // Tracker eye positions are written as local positions, so they are relative to
                // each eye object's parent.
                setPosition(eye, HMDTracker.ResultData.LeftEyeLocalPose.Position);
            }
            else
            {
                setPosition(eye, HMDTracker.ResultData.RightEyeLocalPose.Position);
            }
        }

        //システムデフォルト回転に戻す
        private void setSystemDefaultRotation()
        {
            // Rotations are not gated by the override, so they follow the tracker every frame even
            // while the override fixes the positions.
            if (!DeviceService.Enabled || !CameraService.Enabled || CameraService.BinocularEyes == null) { return; }

            setSystemDefaultRotation(Eye.Left);
            setSystemDefaultRotation(Eye.Right);
        }

        //システムデフォルト回転に戻す
        private void setSystemDefaultRotation(Eye eye)
        {
            if (eye == Eye.Left)
            {
                setRotation(eye, HMDTracker.ResultData.LeftEyeLocalPose.Orientation);
            }
            else
            {
                setRotation(eye, HMDTracker.ResultData.RightEyeLocalPose.Orientation);
            }
        }

        // 指定位置を設定
        private void setPosition(Eye eye, vec3 offset)
        {
            VrEyeObject TargetObject = CameraService.BinocularEyes[eye];
            TargetObject.GameObject.Transform.LocalPosition = offset;
        }

        // 指定回転を設定
        private void setRotation(Eye eye, Quaternion rotation)
        {
            VrEyeObject TargetObject = CameraService.BinocularEyes[eye];
            TargetObject.GameObject.Transform.LocalRotation = rotation;
        }

        private void applyOverrideIPD()
        {
            bool isMustSet = false;
            // オーバーライドON/OFFのトグル時にIPD値に関わらず補正情報を更新
            if (_OverrideIPDEnable != _OldOverrideIPDEnable)
            {
                // Switching the override on forces a write even if the value equals
                // _OldOverrideIPD; switching it off restores the tracker positions at once.
                if (_OverrideIPDEnable)
                {
                    isMustSet = true;
                }
                else
                {
                    // OFFになった時は、システムデフォルトIPDを再作成
                    setSystemDefaultPosition();
                }
            }
            _OldOverrideIPDEnable = _OverrideIPDEnable;



            // && binds tighter than ||, so this reads as isMustSet || (enabled && value changed);
            // while the override stays off, nothing is written here.
            if (isMustSet || _OverrideIPDEnable && _OverrideIPD != _OldOverrideIPD)//オーバーライドが有効の場合のみ処理する
            {
                // For example, 64 becomes 64 × 0.5 × 0.001 = 0.032, which places the eyes at x =
                // -0.032 and +0.032 with y and z set to zero.
                float halfDipM = _OverrideIPD * 0.5f * 0.001f;//オーバーライドの半分をメートルに変換

                // 瞳孔間距離変更
                setPosition(Eye.Left, new vec3(-halfDipM, 0.0f, 0.0f));
                setPosition(Eye.Right, new vec3(halfDipM, 0.0f, 0.0f));
            }
            // Updated even while the override is off, so re-enabling with an unchanged value
            // relies on the toggle to force the write.
            _OldOverrideIPD = _OverrideIPD;
        }


    }
}
