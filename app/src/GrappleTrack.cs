using app;

namespace app
{
namespace SequenceTrackObject
{
/// <summary>
/// プレイヤー掴み状態制御シーケンストラック
/// </summary>
	public class GrappleTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 壁あたり判定フラグ
		/// </summary>
		public bool IsCheckHitWall;

		/// <summary>
		/// キャラクターコントローラ半径
		/// </summary>
		public float CharacterControllerRadius;

		protected override void onInitialize()
		{
			IsCheckHitWall = false;
			// A negative radius is outside any real radius, so the controller keeps its own radius
			// until one is keyed.
			CharacterControllerRadius = -1.0f;
		}
	}
}
}
