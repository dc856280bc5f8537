/*
 * Each late update eases _CurrentBlendRate toward the ViewPoint component's BlendRate. It then
 * sets the DepthOfField focus distance to the distance from the main camera to the view point's
 * nearest hit position. Both components are fetched from this object in doStart, so lateUpdate
 * relies on doStart having run.
 */
using via;
using via.attribute;
using via.render;

namespace app
{
    /// <summary>
    /// 見る位置までの距離を被写界深度のフォーカス距離に設定するコントローラ。
    /// </summary>
    [MenuCategory("Behavior/Weapons")]
    [UpdateOrder(-5)]
    public class DOFViewPointController : DoomsBehavior
    {
        #region Field

        private ViewPoint _ViewPoint;
        private DepthOfField _DepthOfField;
        private float _CurrentBlendRate = 1f;
        [DataMember]
        [Description("パラメータのブレンド率遷移係数（値が小さいほど早く遷移する）")]
        private float _BlendRateCoef = 0.5f;
        [DataMember]
        [Description("パラメータ")]
        private DOFViewPointController.Parameter _Parameter = new DOFViewPointController.Parameter();

        #endregion

        #region Method

        #region DoomsBehaviorクラスの実装

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();

            this._ViewPoint = this.GameObject.getComponent<ViewPoint>();
            this._DepthOfField = this.GameObject.getComponent<DepthOfField>();
        }

        public override void lateUpdate()
        {
            this.updateBlendRate();
            this.updatePostProcessParameter();
        }

        #endregion

        private void updateBlendRate()
        {
            float targetBlendRate = this._ViewPoint.BlendRate;
            // Each frame closes a fixed share of the remaining gap: with coefficient 0.5, a start
            // of 1 and a target of 0, the value goes 0.5, 0.25, 0.125.
            this._CurrentBlendRate = via.math.lerp(this._CurrentBlendRate, targetBlendRate, this._BlendRateCoef);
        }

        private void updatePostProcessParameter()
        {
            if (this._DepthOfField)
            {
                // カメラと見る位置の間の距離を算出する
                via.vec3 viewPointPos = this._ViewPoint.NearestHitPosition;
                // Measured from the position of the main camera that CameraManager holds, and
                // written again every frame.
                float distance = via.vector.distance(CameraManager.Instance.mainCamera.GameObject.Transform.Position, viewPointPos);

                // DepthOfField.FocusDistance に距離を設定する
                {
                    if (this._DepthOfField)
                    {
                        this._DepthOfField.FocusDistance = distance;
                    }
                }
            }
        }

        #endregion

        #region Inner Class / Enum

        private class Parameter
        {
        }

        #endregion
    }
}
