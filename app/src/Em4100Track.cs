using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em4100汎用制御シーケンストラック
	/// </summary>
	public class Em4100Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 右手で斬りかかる判定か
		/// </summary>
		public int IsRightAttack;

		/// <summary>
		/// 逆手に持ち替え開始タイミング判定かのフラグ
		/// </summary>
		[BitsValue(new string[] { "Body", "Head", "LeftArm", "RightArm", "LeftLeg", "RightLeg" })]
		public uint CounterChanceTiming;

		/// <summary>
		/// レイキャストのテスト
		/// </summary>
		public bool IsTestRay;

		/// <summary>
		/// Uses the same six-bit layout as Em4000Track.CancelTiming.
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
		/// 逆手に持ち替え開始タイミング判定かのフラグ
		/// </summary>
		public bool IsChanceTiming;

		/// <summary>
		/// 刺さった状態フラグ
		/// </summary>
		public bool IsSticking;

		/// <summary>
		/// IsRightAttack is an int here, not a bool, and starts at 0.
		/// </summary>
		protected override void onInitialize()
		{
			IsRightAttack = 0;
			CounterChanceTiming = 0;
			IsTestRay = false;
			CancelTiming = 0;
			IsTriggeredStartRagdoll = false;
			IsCheckLanding = false;
			IsChanceTiming = false;
			IsSticking = false;
		}
	}
}
}
