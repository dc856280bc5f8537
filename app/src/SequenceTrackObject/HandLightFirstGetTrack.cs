/*
 * A sequence track object that carries a request ID; -1 means no request is set.
 */
namespace app.SequenceTrackObject
{
    public class HandLightFirstGetTrack : SequenceController.TrackObject
    {
        //---------------------------
        // フィールド
        //---------------------------

        [via.attribute.Hide]
        public const int InvalidRequestId = -1; // 無効なID.

        /// <summary>
        /// IsValid compares only with -1, so any other value counts as valid.
        /// </summary>
        [via.attribute.Description("リクエストID - 有効値：ゼロ以上")]
        public int RequestId = InvalidRequestId;

        // 有効なものが指定されているか.
        public bool IsValid { get { return (InvalidRequestId != RequestId); } }


        //---------------------------
        // メソッド
        //---------------------------

        protected override void onInitialize() {
            // Initialization resets the ID to the invalid value.
            RequestId = InvalidRequestId;
        }

    }   // class.
}   // namespace.
