/*
 * A sequence track of four flags, all cleared to false by onInitialize.
 */
namespace app.SequenceTrackObject {
/// <summary>
/// エネミー8010(コア)用のシーケンストラック
/// </summary>
public class Em8010Track : SequenceController.TrackObject {
	/// <summary>
	/// These start false, so the core is inactive and not visible unless the track sets them true.
	/// </summary>
	public bool IsActive;
	public bool IsVisible;
	/// <summary>コアのループ上書きアクションを開始する (takes precedence over IsCoreOverrideEnd)</summary>
	public bool IsCoreOverrideStart;
	/// <summary>コアのループ上書きアクションを終了する</summary>
	public bool IsCoreOverrideEnd;

	protected override void onInitialize() {
		IsActive = false;
		IsVisible = false;
		IsCoreOverrideStart = false;
		IsCoreOverrideEnd = false;
	}
}
}
