/*
 * Holds the per-sequence controls for Em4200. These are two bit masks for counter-chance and
 * cancel timing, stepped trigger flags for ragdoll, explosion, burst and bomb setup, landing and
 * transition flags, and a face direction taken from EnemyActionController. The triggers use
 * stepped keys, so they switch at a key instead of interpolating between values.
 */
using static app.EnemyActionController;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em4200汎用制御シーケンストラック
	/// </summary>
	public class Em4200Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 逆手に持ち替え開始タイミング判定かのフラグ
		/// </summary>
		[BitsValue(new string[] { "Body", "Head", "LeftArm", "RightArm", "LeftLeg", "RightLeg" })]
		public uint CounterChanceTiming;

		/// <summary>
		/// キャンセルタイミング判定
		/// </summary>
		[BitsValue(new string[] { "HasAttackPermit", "NearPlayer", "Guarded", "FarPlayer", "NearPlayerHasAttackPermit", "FarPlayerHasAttackPermit" })]
		public uint CancelTiming;

		/// <summary>
		/// 怯みシーケンスに移行するか
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredStartRagdoll;

		/// <summary>
		/// 爆発シーケンスに移行するか
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredExplosion;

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
		/// 自爆ボタン可能箇所フラグ
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredBurst;

		/// <summary>
		/// 起爆装置をセットするフラグ
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool IsTriggeredSetupBomb;

		/// <summary>
		/// Restores the defaults each time the track initializes, with no timing bits set and no
		/// trigger active.
		/// </summary>
		protected override void onInitialize()
		{
			// A value of zero means that none of the body-part bits named in the BitsValue list is
			// set.
			CounterChanceTiming = 0;
			// A value of zero likewise means that no cancel condition bit is set.
			CancelTiming = 0;
			IsTriggeredStartRagdoll = false;
			IsTriggeredExplosion = false;
			IsCheckLanding = false;
			// These two flags start true, so the transition to standing up and the transition to
			// the next sequence stay on unless a key turns them off.
			IsNeedTransitionToStandup = true;
			IsNeedTransitionToNext = true;
			// Upward is the starting face direction.
			FaceDirection = FaceDirectionType.Upward;
			IsTriggeredBurst = false;
			IsTriggeredSetupBomb = false;
		}
	}
}
}
