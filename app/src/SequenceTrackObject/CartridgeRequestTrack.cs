/*
 * Holds a keyable one-shot flag that a sequence sets to ask for a shell casing to spawn. It is
 * cleared on initialize.
 */
using via;
using via.attribute;

namespace app.SequenceTrackObject {
public class CartridgeRequestTrack : SequenceController.TrackObject {
	#region メンバ変数
	/// <summary>
	/// Discrete keys make the flag switch on and off between frames instead of blending.
	/// </summary>
	[DataMember][DescriptionAttribute("リクエストされたか")][Keyable( InterpolationFlag.Discrete, InterpolationType.Discrete )]
	private bool IsRequested;
	#endregion	メンバ変数
	public bool isRequested { get{ return IsRequested; } }

	#region	メソッド
	protected override void onInitialize() {
		IsRequested	= false;
	}
	#endregion
}
}
