using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// 敵共通用シーケンストラック
	/// </summary>
	public class EnemyCommonTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// ホーミングフラグ
		/// </summary>
		public bool IsHomingable;

		/// <summary>
		/// 行動キャンセル設定
		/// </summary>
		public float CancelToAction;

		/// <summary>
		/// 移動キャンセル設定
		/// </summary>
		public float CancelToMove;

		/// <summary>
		/// 攻撃キャンセル設定
		/// </summary>
		public float CancelToAttack;

		/// <summary>
		/// 無効掴みキャンセル設定
		/// </summary>
		public float InvalidCancelToGrapple;

		/// <summary>
		/// 無効ダメージキャンセル設定
		/// </summary>
		public float InvalidCancelToDamage;

		/// <summary>
		/// 掴み可能設定
		/// </summary>
		public bool IsPermitToGrapple;

		/// <summary>
		/// プレイヤーイベントからシーケンスが終わっているかどうか
		/// </summary>
		public bool IsSeqEnd;

		/// <summary>
		/// A float field like the cancel values; it is reset to 0.0 on init.
		/// </summary>
		public float Attacking;
		/// <summary>
		/// ルックアットを行うか
		/// </summary>
		public bool IsLookAt;

		/// <summary>
		/// ラバンド禁止設定
		/// </summary>
		public bool IsForbidLoverBand;

		/// <summary>
		/// 地形無視するか
		/// </summary>
		public bool IsIgnoreTerrain;

		/// <summary>
		/// 被弾リアクション禁止設定
		/// </summary>
		public bool IsForbidDamageReaction;

		/// <summary>
		/// ダメージ禁止ビットフィールド
		/// </summary>
		[BitsValue(new string[] { "Small", "Middle", "Large", "Lost", "BlownAway", "Dead" })]
		public uint ForbidDamageReaction;

		/// <summary>
		/// 視界判定の更新を行うか
		/// </summary>
		public bool IsUpdatableVision;

		/// <summary>
		/// 中断可能フラグ
		/// </summary>
		public bool IsSuspendable;

		/// <summary>
		/// 余剰
		/// </summary>
		public float Free;

		/// <summary>
		/// 足場タイプ
		/// </summary>
		public EnemyActionController.GroundType GroundType;

		/// <summary>
		/// 前進開始処理を行うか
		/// </summary>
		public bool IsStepForwardStart;

		/// <summary>
		/// 地形に垂直方向に直るかどうか
		/// </summary>
		public bool IsNeedVerticalToGround;
		/// <summary>
		/// Unlike IsNeedVerticalToGround, this defaults to true, so grapple sequences realign to
		/// the ground unless turned off.
		/// </summary>
		public bool IsNeedVerticalToGroundForGrapple;

		/// <summary>
		/// サブ調整プレスの有無
		/// </summary>
		public bool IsEnableSubAdjustPress;

		/// <summary>
		/// VisionSensor有効フラグ(イベント中に発見する？)
		/// </summary>
		public bool IsEnableVisionSensorInEvent;

		/// <summary>
		/// HearingSensor有効フラグ(イベント中に発見する？)
		/// </summary>
		public bool IsEnableHearingSensorInEvent;

		/// <summary>
		/// ナビゲーションで移動補正を行うかのフラグ
		/// </summary>
		public bool IsNavigationCorrectable;

		/// <summary>
		/// ランク別アニメーション速度参照タイプ
		/// </summary>
		public EnemyRankParameter.SpeedRateType ActiveAnimationSpeedForRank;

		/// <summary>
		/// All cancel windows start at 0.0, grappling is permitted and no damage reaction bits are
		/// set; a sequence must key anything else.
		/// </summary>
		protected override void onInitialize()
		{
			IsHomingable = false;
			CancelToAction = 0.0f;
			CancelToMove = 0.0f;
			CancelToAttack = 0.0f;
			InvalidCancelToGrapple = 0.0f;
			InvalidCancelToDamage = 0.0f;
			IsPermitToGrapple = true;
			IsForbidLoverBand = false;
			IsIgnoreTerrain = false;
			IsForbidDamageReaction = false;
			IsUpdatableVision = false;
			IsSuspendable = false;

			// Bit order follows the BitsValue list: Small is bit 0 and Dead is bit 5, so 0 forbids
			// nothing.
			ForbidDamageReaction = 0;
			// Ground is the default footing; other GroundType values have to be keyed.
			GroundType = EnemyActionController.GroundType.Ground;
			IsSeqEnd = false;
			IsNeedVerticalToGround = false;
			IsNeedVerticalToGroundForGrapple = true;
			Attacking = 0.0f;
			IsLookAt = false;
			Free = 0.0f;
			IsStepForwardStart = false;
			IsEnableSubAdjustPress = false;
			IsEnableVisionSensorInEvent = false;
			IsEnableHearingSensorInEvent = false;
			IsNavigationCorrectable = false;
			// None leaves the animation speed free of the rank-based speed table.
			ActiveAnimationSpeedForRank = EnemyRankParameter.SpeedRateType.None;
		}
	}
}
}
