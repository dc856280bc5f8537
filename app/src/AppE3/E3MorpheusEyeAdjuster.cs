/*
 * Each Morpheus update, copies the headset's per-eye local poses onto the left and right camera
 * objects' local position and rotation, so each camera sits where the tracker reports that eye
 * relative to the head. Nothing happens without a Morpheus device, and each camera is skipped when
 * null.
 */
using via;
using via.hid.hmd;
using app.vr;

namespace AppE3
{
    /// <summary>
    /// モーフィアスの視差をなくすために目の座標を修正するクラス
    /// </summary>
    class E3MorpheusEyeAdjuster : E3MorpheusBehavior
    {
        protected override void morpheusUpdate()
        {
            base.morpheusUpdate();
            via.hid.hmd.MorpheusDevice morpheus = this.Morpheus;
            if(morpheus == null)
            {
                return;
            }
            this.adjustEyePosition(morpheus);
        }

        private void adjustEyePosition(via.hid.hmd.MorpheusDevice morpheus)
        {
            if(LeftCamera != null)
            {
                // Values are read from the tracker result every frame with no caching, so the
                // cameras follow any change in the reported eye poses on the same update.
                LeftCamera.GameObject.Transform.LocalPosition = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.LeftEyeLocalPose.Position;
                LeftCamera.GameObject.Transform.LocalRotation = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.LeftEyeLocalPose.Orientation;
            }
            if(RightCamera != null)
            {
                RightCamera.GameObject.Transform.LocalPosition = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.RightEyeLocalPose.Position;
                RightCamera.GameObject.Transform.LocalRotation = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.RightEyeLocalPose.Orientation;
            }
        }
    }
}
