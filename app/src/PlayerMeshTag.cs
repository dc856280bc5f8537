using via;


namespace app
{
    /// <summary>
    /// プレイヤーメッシュコントローラタグ
    /// </summary>
    public class PlayerMeshTag : DoomsBehavior
    {
        /// <summary>
        /// メッシュID
        /// </summary>
        public enum MeshID
        {
            /// <summary>
            /// 不明
            /// </summary>
            [via.attribute.DisplayName("不明")]
            Unknown,

            /// <summary>
            /// 上半身
            /// </summary>
            [via.attribute.DisplayName("上半身")]
            UpperBody,

            /// <summary>
            /// 下半身
            /// </summary>
            [via.attribute.DisplayName("下半身")]
            LowerBody,

            /// <summary>
            /// 左腕
            /// </summary>
            [via.attribute.DisplayName("左腕")]
            LArm,

            /// <summary>
            /// 右腕
            /// </summary>
            [via.attribute.DisplayName("右腕")]
            RArm,

            /// <summary>
            /// 頭
            /// </summary>
            [via.attribute.DisplayName("頭")]
            Head,


            /// <summary>
            /// 上半身（影）
            /// </summary>
            [via.attribute.DisplayName("上半身（影）")]
            UpperBodyShadow = 11,

            /// <summary>
            /// 下半身（影）
            /// </summary>
            [via.attribute.DisplayName("下半身（影）")]
            LowerBodyShadow,

            /// <summary>
            /// 左腕（影）
            /// </summary>
            [via.attribute.DisplayName("左腕（影）")]
            LArmShadow,

            /// <summary>
            /// 右腕（影）
            /// </summary>
            [via.attribute.DisplayName("右腕（影）")]
            RArmShadow,

            /// <summary>
            /// 頭（影）
            /// </summary>
            [via.attribute.DisplayName("頭（影）")]
            HeadShadow,


            /// <summary>
            /// コデックス
            /// </summary>
            [via.attribute.DisplayName("コデックス")]
            Codex = 20,
        }

        /// <summary>
        /// メッシュID
        /// </summary>
        [via.attribute.DataMember()]
        [via.attribute.DisplayName("メッシュID")]
        private MeshID ID;

        /// <summary>
        /// メッシュID
        /// </summary>
        public MeshID id
        {
            // The ID is set as serialized data in the editor; a tag left on Unknown never matches
            // any lookup in PlayerMeshController.
            get { return ID; }
        }
    }
}
