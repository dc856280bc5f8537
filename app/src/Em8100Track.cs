namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em8100汎用制御シーケンストラック
	/// </summary>
	public class Em8100Track : SequenceController.TrackObject
	{
		/// <summary>
		/// コンボ連携発動開始
		/// </summary>
		public bool IsSeqCombo;

		/// <summary>
		/// 画面ディスプレイ
		/// </summary>
		public bool IsSeqDisp;

		/// <summary>
		/// 音用シーケンス
		/// </summary>
		public bool IsSeqSound;

		/// <summary>
		/// 位置制御シーケンス
		/// </summary>
		public bool IsSeqPosition;

		/// <summary>
		/// 角度制御シーケンス
		/// </summary>
		public bool IsSeqAngle;

		/// <summary>
		/// コリジョン制御シーケンス
		/// </summary>
		public bool IsSeqCollision;

		/// <summary>
		/// フロアダメージ制御シーケンス
		/// </summary>
		public bool IsSeqDamage;

		/// <summary>
		/// 着水エフェクト制御シーケンス
		/// </summary>
		public bool IsSeqSplash;

		/// <summary>
		/// 折れた光線制御シーケンス
		/// </summary>
		public bool IsSeqBreakBeam;

		/// <summary>
		/// メッセージ制御シーケンス
		/// </summary>
		public bool IsSeqMessage;

		/// <summary>
		/// 終了間近制御
		/// </summary>
		public bool IsSeqNearlyEnd;


		/// <summary>
		/// Every staged effect flag starts off; each one acts only where a sequence keys it true.
		/// </summary>
		protected override void onInitialize()
		{
			IsSeqCombo = false;
			IsSeqDisp = false;
			IsSeqSound = false;
			IsSeqPosition = false;
			IsSeqAngle = false;
			IsSeqCollision = false;
			IsSeqDamage = false;
			IsSeqSplash = false;
			IsSeqBreakBeam = false;
			IsSeqMessage = false;
			IsSeqNearlyEnd = false;
		}
	}
}
}
