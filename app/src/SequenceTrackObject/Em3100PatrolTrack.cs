/*
 * A sequence track of three permission flags. onInitialize clears all of them, so generating
 * Em5400 or Em5520, or vanishing, is allowed only where the track sets the flag.
 */
namespace app.SequenceTrackObject {
/// <summary>
/// エネミー3100の巡回用シーケンストラック
/// </summary>
public class Em3100PatrolTrack : SequenceController.TrackObject {
	/// <summary>この区間でEm5400を生成してよい</summary>
	public bool IsGeneratableEm5400;
	/// <summary>この区間でEm5520を生成してよい</summary>
	public bool IsGeneratableEm5520;
	/// <summary>この区間で消えてよい</summary>
	public bool IsVanishAble;

	protected override void onInitialize() {
		IsGeneratableEm5400 = false;
		IsGeneratableEm5520 = false;
		IsVanishAble = false;
	}
}
}
