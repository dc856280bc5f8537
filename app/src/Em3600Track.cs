using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em3600汎用制御シーケンストラック
	/// </summary>
	public class Em3600Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 掴み線形補間フラグ
		/// </summary>
		public bool GrappleLerp;

		/// <summary>
		/// 再生成時の調整を行うフラグ
		/// </summary>
		public bool AdjustRevived;

		/// <summary>
		/// 壁くっつき判定を行うかのフラグ
		/// </summary>
		public bool WallStickEnable;

		/// <summary>
		/// NPCかEmNPCの共通線形補間を行うかのフラグ
		/// </summary>
		public bool CommonLerp;

		/// <summary>
		/// 被弾スタンレート上昇
		/// </summary>
		public bool StunRateUp;

		/// <summary>
		/// 破裂音リクエスト
		/// </summary>
		public bool IsCreateShellRequest;

		/// <summary>
		/// 移動モーション変更フラグ
		/// </summary>
		public bool IsMoveMotionSpeedChange;

		/// <summary>
		/// Every behaviour switch for this enemy starts off until a sequence keys it.
		/// </summary>
		protected override void onInitialize()
		{
			GrappleLerp = false;
			AdjustRevived = false;
			WallStickEnable = false;
			CommonLerp = false;
			StunRateUp = false;
			IsCreateShellRequest = false;
			IsMoveMotionSpeedChange = false;
		}
	}
}
}
