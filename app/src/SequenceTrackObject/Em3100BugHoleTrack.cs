/*
 * A sequence track with one flag. onInitialize resets it to false, so generation is cancelled only
 * where the track sets it.
 */
namespace app.SequenceTrackObject {
/// <summary>
/// エネミー3100の虫穴用シーケンストラック
/// </summary>
public class Em3100BugHoleTrack : SequenceController.TrackObject {
	/// <summary>この区間では虫の生成を取り消す</summary>
	public bool IsGenerateCancel;

	protected override void onInitialize() {
		IsGenerateCancel = false;
	}
}
}
