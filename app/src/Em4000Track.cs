using static app.EnemyActionController;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em4000汎用制御シーケンストラック
	/// </summary>
	public class Em4000Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 右手で斬りかかる判定か
		/// </summary>
		public bool IsRightAttack;

		/// <summary>
		/// 逆手に持ち替え開始タイミング判定かのフラグ
		/// </summary>
		[BitsValue(new string[] { "Body", "Head", "LeftArm", "RightArm", "LeftLeg", "RightLeg" })]
		public uint CounterChanceTiming;

		/// <summary>
		/// キリングエントリー優先判定
		/// </summary>
		public bool IsPermitRunKill;

		/// <summary>
		/// Bit order follows the list: HasAttackPermit is bit 0, FarPlayerHasAttackPermit is bit 5,
		/// and 0 means no timing.
		/// </summary>
		[BitsValue(new string[] { "HasAttackPermit", "NearPlayer", "Guarded", "FarPlayer", "NearPlayerHasAttackPermit", "FarPlayerHasAttackPermit" })]
		/// <summary>
		/// キャンセルタイミング判定
		/// </summary>
		public uint CancelTiming;

		/// <summary>
		/// 怯みシーケンスに移行するか
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredStartRagdoll;

		/// <summary>
		/// 着地判定するかのフラグ
		/// </summary>
		public bool IsCheckLanding;

		/// <summary>
		/// 起き上がりシーケンスに移行するかのフラグ
		/// </summary>
		public bool IsNeedTransitionToStandup;

		/// <summary>
		/// 次のシーケンスに移行するかのフラグ
		/// </summary>
		public bool IsNeedTransitionToNext;

		/// <summary>
		/// 顔の向きタイプ
		/// </summary>
		public FaceDirectionType FaceDirection;

		/// <summary>
		/// 胴体切りシーケンスに移行するか
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredStartCutLeg;

		/// <summary>
		/// ナイフ出現フラグ
		/// </summary>
		public bool IsAppearBlade;

		/// <summary>
		/// Standup and next-sequence transitions default to true, so a sequence must key them false
		/// to hold the enemy in place.
		/// </summary>
		protected override void onInitialize()
		{
			IsRightAttack = false;
			CounterChanceTiming = 0;
			IsPermitRunKill = false;
			CancelTiming = 0;
			IsTriggeredStartRagdoll = false;
			IsCheckLanding = false;
			IsNeedTransitionToStandup = true;
			IsNeedTransitionToNext = true;
			// Upward is the default face direction.
			FaceDirection = FaceDirectionType.Upward;
			IsTriggeredStartCutLeg = false;
			IsAppearBlade = false;
		}
	}
}
}
