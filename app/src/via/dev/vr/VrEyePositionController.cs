/*
 * Places the two binocular cameras horizontally, using either the eye positions reported by the
 * HMD or an inter-pupillary distance set by hand. When HMD tracking starts it applies the device's
 * eye positions, unless the override is enabled. Each update compares the override flag and value
 * with the previous frame's copies; on a change it either restores the device positions or
 * recomputes symmetric offsets from the override. Positions are written as each eye object's local
 * position, so they are relative to the shared binocular parent.
 */
using via.attribute;
using via.hid;
using via.hid.hmd;

namespace via.dev.vr
{
    /// <summary>
    /// カメラの位置を設定するEyePositionControllerです。
    /// </summary>
    [Browsable(false)]
    internal class VrEyePositionController :
        VrApplicationBehavior
    {

        #region instance fields

        [DataMember]
        [Description("瞳孔間距離のオーバーライド")]
        bool _OverrideIPDEnable;

        [DataMember]
        [Slider(0, 10, TickFrequency = 0.005f)]
        [Description("瞳孔間距離（単位：cm）")]
        float _OverrideIPD;

        /// <summary>
        /// Previous-frame copies that applyOverrideIPD uses to detect edits made in the inspector
        /// or through the properties.
        /// </summary>
        bool _OldOverrideIPDEnable;

        float _OldOverrideIPD;

        #endregion

        #region overrides methods

        public override void update()
        {
            base.update();
            applyOverrideIPD();
        }

        #endregion

        #region privates

        /// <summary>
        /// HMD装着時、HMD初期化時にデバイスが認識しているIPDを用いて、カメラ位置を初期化を行う
        /// </summary>
        void setSystemDefaultPosition()
        {
            bool deviceAttached = HMDTracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking;

            //シーンの設定であらかじめ右目座標と左目座標を-x, +xに分けておく必要がある
            if (_OverrideIPDEnable == false)
            {
                if (deviceAttached)
                {
                    setSystemDefaultPosition(Eye.Left);
                    setSystemDefaultPosition(Eye.Right);
                    infoLine("両目の位置をシステムのデフォルト位置(IPD)に設定しました。");
                    return;
                }
            }

            // Reached both when tracking is not active and when the override is enabled; in either
            // case the eye positions are left unchanged.
            errorLine("両目の位置をシステムのデフォルト位置(IPD)に設定できませんでした。");
        }

        void setSystemDefaultPosition(Eye eye)
        {
            // Any value other than Eye.Left selects the right stereo eye.
            MorpheusDevice.StereoEye stereo = eye == Eye.Left ? MorpheusDevice.StereoEye.Left : MorpheusDevice.StereoEye.Right;
            vec3 offset = HMDDevice.Device.getEyePosition(stereo);
            setPosition(eye, offset);
        }

        /// <summary>
        /// カメラの位置を適用する
        /// </summary>
        void setPosition(Eye eye, vec3 offset)
        {
            EyeObject go = CameraService.BinocularEyes[eye];
            go.GameObject.Transform.LocalPosition = offset;
        }

        #endregion

        #region overrides methods

        protected override void onTrackingEnter(VrTrackerBase tracker)
        {
            base.onTrackingEnter(tracker);
            if (tracker == HMDTracker)
            {
                //デバイス取り付け時に初期位置を設定する
                setSystemDefaultPosition();
            }
        }

        #endregion

        #region properties

        public bool OverrideIPDEnable
        {
            get
            {
                return _OverrideIPDEnable;
            }

            set
            {
                _OverrideIPDEnable = value;
            }
        }

        public float OverrideIPD
        {
            get
            {
                return _OverrideIPD;
            }

            set
            {
                // Values outside 0 to 10 are clamped; for example, 12 becomes 10.
                _OverrideIPD = math.clamp(value, 0, 10);
            }
        }

        #endregion


        void applyOverrideIPD()
        {
            var needToSet = false;

            // 無効状態から有効状態に切り替えた場合、強制更新を行う
            if (_OverrideIPDEnable != _OldOverrideIPDEnable)
            {
                // Turning the override off restores the device eye positions. Turning it on forces
                // a write below even if the value itself did not change.
                if (!_OverrideIPDEnable)
                {
                    setSystemDefaultPosition();
                }
                else
                {
                    needToSet = true;
                }
            }

            // 最前の有効状態との違いを適用する
            _OldOverrideIPDEnable = _OverrideIPDEnable;
            if (needToSet || (_OverrideIPDEnable && _OverrideIPD != _OldOverrideIPD))
            {
                // Halves the distance and scales by 0.01 (centimetres to metres). For example, 6.4
                // gives 0.032, so the eyes sit at x -0.032 and x +0.032.
                var human = _OverrideIPD * 0.5f * 0.01f;
                setPosition(Eye.Left, new vec3(-human, 0, 0));
                setPosition(Eye.Right, new vec3(human, 0, 0));
            }

            // Updated even while the override is off, so a value edited while disabled triggers no
            // write on its own after re-enabling; the forced write covers that case.
            _OldOverrideIPD = _OverrideIPD;
        }
    }
}
