using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 注目マーカー
    /// A point that characters with an AttentionController may look at while they stand in the
    /// LookAtMarkerZone area that holds it.
    /// </summary>
    [MenuCategory("Behavior/AI/")]
    public class LookAtMarker : Behavior
    {
        /// <summary>
        /// 注目度
        /// </summary>
        [DataMember]
        [Description("注目度")]
        public float AttentionLevel = 1;

        /// <summary>
        /// 注目するキャラクター（null なら誰でも）
        /// </summary>
        [Description("注目するキャラクター（未設定なら誰でも）")]
        public GameObject AttentionOwner;
    }
}
