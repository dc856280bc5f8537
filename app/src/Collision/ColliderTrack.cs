namespace app.Collision {
  public class ColliderTrack : SequenceController.TrackObject {
    protected override void onInitialize() {
      // -1 marks both ids as unset.
      RequestId    = -1;
      ExtRequestId = -1;
    }

    /// <summary>
    /// リクエストID
    /// 無効な場合はマイナス
    /// </summary>
    public int RequestId;

    /// <summary>
    /// 格納中拡張リクエストID
    /// </summary>
    public int ExtRequestId;
  }
}
