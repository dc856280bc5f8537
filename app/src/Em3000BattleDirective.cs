using System;
using app.Em3000.Action;

namespace app
{
	/// <summary>
	/// Battle directive of Em3000, read through Em3000Think.BattleDirective: shared values, one
	/// group per chapter 3 battle and the anger rules of each. The defaults are those the Em8000
	/// axe mode starts from, which builds a Chapter3Battle1Final of its own.
	/// </summary>
	public class Em3000BattleDirective : EnemyDirective
	{
		/// <summary>
		/// Anger gained per event (discovery, attacks, misses, damage, idle time) and its cap.
		/// </summary>
		[Serializable]
		public class AngerBase
		{
			public float MaxLimit = 200f;
			public float Discovery;
			public float UnDiscoveryPerSec;
			public float Attack;
			public float MissAttack;
			public float Damaged;
			public float DamagedNotResist;
			/// <summary>Damage over which a hit adds anger.</summary>
			public float ConditionTotalDamage;
			/// <summary>Time without attacking after which idling adds anger.</summary>
			public float ConditionTotalTime;
			public float NotAttack;
			/// <summary>Period of the idle anger timer.</summary>
			public float NotAttackPerSec;
		}

		[Serializable]
		public class CommonParam
		{
			public float ModelScale = 1.0f;
			public float MotionSpeedForWalk = 1.0f;
			public float MotionSpeedForStepIn = 1.0f;
			/// <summary>Distance to the target beyond which a running attack is cancelled.</summary>
			public float DistanceCancelAttack;
			/// <summary>Whether the enemy may withdraw (reserve) after enough damage.</summary>
			public bool IsReserve;
			public float LeaveTime;
		}

		/// <summary>
		/// Values each chapter 3 battle has: attack ranges, delays, walk speed changes, messages.
		/// </summary>
		[Serializable]
		public class BattleBase
		{
			public float DistanceZero = 1f;
			public float DistanceShort = 2.5f;
			public float DistanceMid = 5.5f;
			public float AttackDelay = 2f;
			public float AttackDelayAdd;
			public float AttackSHitDelay = 2f;
			public float AttackMHitDelay = 3f;
			public float AttackLHitDelay = 4f;
			public float AttackBlowHitDelay = 4f;
			public float AttackHitDelayAdd;
			public bool IsAttackShortGrapple = true;
			public float ForwardStepDist;
			public float MoveSpeedFast;
			public float MoveSpeedUpPerSec = 50f;
			public float MoveSpeedDownPerSec = 120f;
			public float MoveSpeedFastMax = 100f;
			public float MoveSpeedSlowMax = -100f;
			public float DistanceWalkSlow = 2f;
			public float DistanceWalkSlowForFast = 3f;
			public float MessageDelay = 3f;
			public float MessageAppearDelay = 2f;
			public float DamageTotalForReserve;
			public float DamageTotalPLClearTime;
			public float TurnForWanderDelay;
			public float RestDelay;
			public float MansionAIForceDiscoveryTime;
		}

		[Serializable]
		public class Chapter3Battle1 : BattleBase
		{
		}

		[Serializable]
		public class Chapter3Battle2 : BattleBase
		{
			public float MessageDistanceShort;
			public float DownTime;
			/// <summary>Down time left at most after a damage taken while down.</summary>
			public float DownTimeDamageRemainSec;
			/// <summary>Within this distance of the player the down timer runs faster by DownTimeForwardSec per second.</summary>
			public float DownTimeForwardDistance;
			public float DownTimeForwardSec;
		}

		[Serializable]
		public class Chapter3Battle1Final : BattleBase
		{
			public ActionZero ActionZeroType = ActionZero.Non;
			public ActionShort ActionShortType = ActionShort.Non;
			public float Health;
			/// <summary>Health rate under which the walk zigzags.</summary>
			public float WalkZigzagHPRate = 0.5f;
			public float DamageTotalForEnemyGetInto;
		}

		public CommonParam common = new CommonParam();
		public Chapter3Battle1 chapter3Battle1 = new Chapter3Battle1();
		public Chapter3Battle1Final chapter3Battle1Final = new Chapter3Battle1Final();
		public Chapter3Battle2 chapter3Battle2 = new Chapter3Battle2();
		public AngerBase chapter3Battle1Anger = new AngerBase();
		public AngerBase chapter3Battle1FinalAnger = new AngerBase();
		public AngerBase chapter3Battle2Anger = new AngerBase();
	}
}
