using static app.EnemyActionController;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Molded汎用制御シーケンストラック
	/// </summary>
	public class MoldedTrack : SequenceController.TrackObject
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
		/// Same six-bit cancel layout as the other em4000 tracks.
		/// </summary>
		[BitsValue(new string[] { "HasAttackPermit", "NearPlayer", "Guarded", "FarPlayer", "NearPlayerHasAttackPermit", "FarPlayerHasAttackPermit" })]
		/// <summary>
		/// キャンセルタイミング判定
		/// </summary>
		public uint CancelTiming;

		/// <summary>
		/// 消滅シーケンスに移行するか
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
		/// 起き上がりタイプ
		/// </summary>
		public StandingType Standing;

		/// <summary>
		/// 強制キャンセルするかのフラグ
		/// </summary>
		public bool IsForceCancel;

		/// <summary>
		/// 聴覚の更新をするかのフラグ
		/// </summary>
		public bool IsUpdatableHearing;

		/// <summary>
		/// スケールを元に戻す
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredSetToDefaultScale;

		/// <summary>
		/// 頭部キル申請を行うかのフラグ
		/// </summary>
		public bool IsHeadKillServiceTiming;

		/// <summary>
		/// Hearing updates and the standup/next transitions default on; triggers and forced cancel
		/// start off.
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
			FaceDirection = FaceDirectionType.Upward;
			// Standing is the default standup type.
			Standing = StandingType.Standing;
			IsForceCancel = false;
			IsUpdatableHearing = true;
			IsTriggeredSetToDefaultScale = false;
			IsHeadKillServiceTiming = false;
		}
	}
}
}
