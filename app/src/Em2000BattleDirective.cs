using System;

namespace app
{
	/// <summary>
	/// Battle directive of Em2000, read through Em2000Think.battleDirective: one group of values
	/// per chapter battle, the shared values, and the time line state numbers the battles start.
	/// Distances are in metres, times in seconds.
	/// </summary>
	public class Em2000BattleDirective : EnemyDirective
	{
		[Serializable]
		public class Common
		{
			/// <summary>Lower bound of the random rates drawn for cancelling a motion into an attack or a move.</summary>
			public float MotionCancelThreshold;
		}

		[Serializable]
		public class TimeLineStateNo
		{
			public int Chapter1Battle1CrawlStart;
			public int Chapter1Battle1MountStart;
			public int Chapter1Battle1FinishEventStart;
		}

		[Serializable]
		public class Chapter1Battle1
		{
			public float Health = 1.0f;
			public float CrawlStartInRange;
			public float CrawlGrappleInRange;
			public float RunGrappleInRange;
			/// <summary>The player's field of view narrows to CrawlMinFOV as the crawler closes to CrawlMinFOVRange.</summary>
			public float CrawlMinFOV;
			public float CrawlMinFOVRange;
			public float CrawlEndResetFOVInterpolateTime;
			public float KnifeCatchLoopTime;
		}

		[Serializable]
		public class Chapter1Battle2
		{
			public float Health = 1.0f;
			public float MessageInterval;
			public float FirstFlowWalkTime;
			public float SecondFlowWalkTime;
			/// <summary>Walk time lost per damage taken.</summary>
			public float WalkTimeDeclineByDamage;
			/// <summary>Damage count that ends the first flow.</summary>
			public int ToSecondFlowAttackCounter;
			public float CounterAttackRange;
			public float ThrowRange;
			public float WalkKnifeRushRange;
			public float RunKnifeRushRange;
			public float WalkKnifeAttackRange;
			public float RunKnifeAttackRange;
		}

		[Serializable]
		public class Chapter1Battle4
		{
			public float Health = 1.0f;
			public float MessageInterval;
			public float HandicapTime;
			public float FirstFlowEndHP;
			public float FirstFlowEndTime;
			public float SecondFlowEndHP;
			public float SecondFlowEndTime;
			public float WalkSpeedRateForRank = 1.0f;
			public float WalkSpeedRateThird = 1.0f;
			public float EvasiveWalkRate;
			public float RunStartRange;
			public float RunStartTime;
			public float RunSlashRange;
			public float NearestRange;
			public float SlashRange;
			public float ShortSlashRange;
			public float StabMiddleRange;
			public float StabLongRange;
			public float StabAttackSleepTime;
			public float StepAttackMiddleRange;
			public float StepAttackLongRange;
			public float StepAttackInRangeTime;
			public float StepAttackSleepTime;
			public float MountRange;
			public float MountInRangeTime;
			public float MountLoopTime;
			public float MountGrappleSleepTime;
		}

		[Serializable]
		public class Chapter4Battle
		{
			public float MessageInterval;
		}

		public Common common = new Common();
		public TimeLineStateNo timeLineStateNo = new TimeLineStateNo();
		public Chapter1Battle1 chapter1Battle1 = new Chapter1Battle1();
		public Chapter1Battle2 chapter1Battle2 = new Chapter1Battle2();
		public Chapter1Battle4 chapter1Battle4 = new Chapter1Battle4();
		public Chapter4Battle chapter4Battle = new Chapter4Battle();
	}
}
