/*
 * Supplies scale factors for UI that follows the camera in VR. A depth offset is derived from a
 * GUI segment, and getRateZ turns any depth into a ratio against the standard depth. That ratio
 * then scales the standard X and Y offsets and the scale, so deeper items get proportionally
 * larger offsets and scale.
 */
namespace app
{
    [via.attribute.UpdateOrder(-120)]
    public class VrGuiManager : SingletonBehavior<VrGuiManager>
    {
        /// <summary>
        /// カメラに追従するUIの基準設定。
        /// </summary>
        [System.Serializable]
        public class StandardSetting
        {
            [via.attribute.Description("基準となるZオフセット")]
            public float StandardZ = 1.0f;

            [via.attribute.Description("位置オフセットのX。奥行オフセットがStandardZの時に適用される値。")]
            public float OffsetX = 1.0f;

            [via.attribute.Description("位置オフセットのY。奥行オフセットがStandardZの時に適用される値。")]
            public float OffsetY = 1.0f;

            [via.attribute.Description("スケール。奥行オフセットがStandardZの時に適用される値。")]
            public float Scale = 0.08f;
        }

        [via.attribute.DataMember]
        [via.attribute.Description("位置・スケールの基準値の設定。※カメラに追従するUI全てに影響するので変更時は注意。")]
        private StandardSetting _StandardSetting = new StandardSetting();


        [via.attribute.Description("基本のオフセットZ")]
        [via.attribute.DataMember]
        private float _BaseOffsetZ = 1.0f;

        /// <summary>
        /// 奥行のベースオフセット値。
        /// </summary>
        public float BaseOffsetZ { set { _BaseOffsetZ = value; } }

        [via.attribute.DataMember]
        [via.attribute.Description("基本のオフセットZに加算するSegmentに掛ける数値。Base+Segment*Rate。")]
        private float _SegmentOffsetZRate = 0.001f;

        /// <summary>
        /// SegmentからオフセットZを算出する
        /// </summary>
        /// <param name="guiSegment"></param>
        /// <returns></returns>
        public float getOffsetZ(uint guiSegment)
        { 
            // For example, with base 1.0 and rate 0.001, segment 100 gives 1.0 + 100 * 0.001 =
            // 1.1.
            return _BaseOffsetZ + (guiSegment * _SegmentOffsetZRate);
        }

        public float getOffsetX(float offsetZ)
        {
            return getRateZ(offsetZ) * _StandardSetting.OffsetX;
        }

        public float getOffsetY(float offsetZ)
        {
            return getRateZ(offsetZ) * _StandardSetting.OffsetY;
        }

        /// <summary>
        /// カメラに追従するUI等の位置補正値をVR設定値から補正して計算する。
        /// </summary>
        /// <param name="offset">補正値</param>
        /// <param name="offsetZ">対象UIのオフセットZ値</param>
        /// <returns></returns>
        public via.vec3 calcOffset(via.vec3 offset, float offsetZ)
        {
            // Only x and y are scaled; z is returned as passed in. At a depth equal to StandardZ
            // the rate is 1, so x is multiplied by OffsetX as given.
            offset.x *= getOffsetX(offsetZ);
            offset.y *= getOffsetY(offsetZ);

            return offset;
        }

        /// <summary>
        /// カメラに追従するUIの奥行き座標から、基準設定に対する倍率を算出する。
        /// </summary>
        /// <param name="offsetZ">奥行き・オフセットZ</param>
        /// <returns></returns>
        public float getRateZ(float offsetZ)
        {
            // Both values must exceed 0.0001. With StandardZ 1.0 and a depth of 1.1 the rate is
            // 1.1, while a depth of 0 or a non-positive StandardZ returns the fixed 0.1.
            if (offsetZ > 0.0001f && _StandardSetting.StandardZ > 0.0001f)
            {
                return offsetZ / _StandardSetting.StandardZ;
            }

            // GUIのOffsetZがOverlayモードのみの為、0の時は倍率0.1
            return 0.1f;
        }

        /// <summary>
        /// 対象着弾地点のスケール値を算出する。
        /// </summary>
        /// <param name="offsetZ">SceneTargetのオフセットパラメータ</param>
        /// <returns></returns>
        public float getScaleRate(float offsetZ)
        {
            // With the default Scale of 0.08 and a depth of 1.1, this gives 1.1 * 0.08 = 0.088.
            return getRateZ(offsetZ) * getScaleBaseRate();
        }

        public float getScaleBaseRate()
        {
            return _StandardSetting.Scale;
        }

        /// <summary>
        /// ソフトパーティクルの、ソフトになる近接範囲。
        /// </summary>
        public float SoftParticleDist = 0.5f; 
    }
}
