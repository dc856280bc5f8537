using System;

namespace app
{
	/// <summary>
	/// Battle directive of Em3600: the tuning values its think, actions, strike controller and
	/// goals read through Em3600Think.currentDirective, grouped by battle mode. Every group is
	/// created here, so a directive whose data leaves one unset still reads as "not used".
	/// </summary>
	public class Em3600Directive : EnemyDirective
	{
		/// <summary>
		/// A float condition that applies only while IsUse is set.
		/// </summary>
		[Serializable]
		public class floatParamBase
		{
			public bool IsUse;
			public float Paramater;
		}

		/// <summary>
		/// When one attack may be chosen: range and angle conditions (each used only when enabled),
		/// target posture, priority (0 is highest) and the sleep after the attack ends.
		/// </summary>
		[Serializable]
		public class AttackConditionParam
		{
			public bool IsUse;
			public floatParamBase InRange = new floatParamBase();
			public floatParamBase OutRange = new floatParamBase();
			public floatParamBase FrontAngle = new floatParamBase();
			public floatParamBase BackAngle = new floatParamBase();
			public floatParamBase LeftAngle = new floatParamBase();
			public floatParamBase RightAngle = new floatParamBase();
			public bool IsNotStand;
			public bool IsNotSit;
			public int Priority;
			public float Interval;
			/// <summary>Turn speed while the attack homes on its target.</summary>
			public float HomingSpeed = 200.0f;
			/// <summary>Forward step taken once per attack when the motion allows it; 0 takes none.</summary>
			public float ForwardStepDist;
			/// <summary>Seconds a grapple of this kind loops before it goes on.</summary>
			public float LoopWaitTime;
		}

		/// <summary>
		/// A falling or ceiling attack from the wall: the ground conditions, the waits around it
		/// and how the fall follows the target.
		/// </summary>
		[Serializable]
		public class WallAttackConditionParam
		{
			public bool IsUse;
			public floatParamBase InRange = new floatParamBase();
			public floatParamBase OutRange = new floatParamBase();
			public floatParamBase NeedHeightUp = new floatParamBase();
			public floatParamBase NeedHeightDown = new floatParamBase();
			public float BeforeInterval;
			public float Interval;
			public float AddFallSpeed;
			public float MaxFallSpeed;
			public float HomingRate;
			public bool IsLerpRotate;
			public float RotateRate;
		}

		/// <summary>
		/// Hit-interval threshold: what each kind of hit adds, how fast it drains after the grace
		/// time, and the range beyond which the interval goal applies.
		/// </summary>
		[Serializable]
		public class AttackHitIntervalParam
		{
			public bool IsUse;
			public float InRange;
			public float AttackHitThresholdAdd;
			public float GuardHitThresholdAdd;
			public float GrappleHitThresholdAdd;
			public float AttackIntervalThresholdSub;
			public float ThresholdSubIntervalSec;
		}

		/// <summary>
		/// Side-step threshold: raised per second while aimed at, lowered per second otherwise and
		/// raised once per hit taken.
		/// </summary>
		[Serializable]
		public class SideStepConditionParam
		{
			public bool IsUse;
			public float SideStepThresholdAdd;
			public float SideStepThresholdSub;
			public float AttackHitThresholdAdd;
		}

		[Serializable]
		public class CommonParam
		{
			public float ChangeTwoLegMoveSpeed = 1.0f;
			public float CoreCoverBreakHealthRate;
			public float NormalAttackIntervalTime;
			public float GrappleAttackIntervalTime;
			public float GroundAttackIntervalTime;
			public float WallAttackIntervalTime;
			public float GenerateToSneakHealthRate;
			public float SneakToAngryHealthRate;
			public float LastModeHealthRate;
			public float AngryEndTime;
			public float StunUpRate;
		}

		[Serializable]
		public class DamageParam
		{
			public float FallDamageStruggleTime;
			public float BackJumpDist;
		}

		[Serializable]
		public class NormalMode
		{
			public float MoveSpeedRate = 1.0f;
			public float MoveSpeedBlendRateUpSpeed = 1.0f;
			public float WarpTimeSec;
			public float WarpTimeStopSec;
			public AttackHitIntervalParam AttackHitInterval = new AttackHitIntervalParam();
			public SideStepConditionParam SideStepParam = new SideStepConditionParam();
			public AttackConditionParam FrontStep = new AttackConditionParam();
			public AttackConditionParam Combo = new AttackConditionParam();
			public AttackConditionParam LeftPunchL = new AttackConditionParam();
			public AttackConditionParam LeftPunchR = new AttackConditionParam();
			public AttackConditionParam LeftPunchDown = new AttackConditionParam();
			public AttackConditionParam LeftPunchWalk = new AttackConditionParam();
			public AttackConditionParam LeftUpper = new AttackConditionParam();
			public AttackConditionParam LeftBackSwing = new AttackConditionParam();
			public AttackConditionParam RightPunchL = new AttackConditionParam();
			public AttackConditionParam RightPunchR = new AttackConditionParam();
			public AttackConditionParam RightPunchDown = new AttackConditionParam();
			public AttackConditionParam RightPunchWalk = new AttackConditionParam();
			public AttackConditionParam RightUpper = new AttackConditionParam();
			public AttackConditionParam RightBackSwing = new AttackConditionParam();
			public AttackConditionParam BothPunchL = new AttackConditionParam();
			public AttackConditionParam BothPunchR = new AttackConditionParam();
			public AttackConditionParam BothPunchDown = new AttackConditionParam();
			public AttackConditionParam BothPunchBack = new AttackConditionParam();
			public AttackConditionParam ThrowF = new AttackConditionParam();
			public AttackConditionParam Mount = new AttackConditionParam();
			public AttackConditionParam Choke = new AttackConditionParam();
			public AttackConditionParam Drop = new AttackConditionParam();
			public AttackConditionParam Raise = new AttackConditionParam();
		}

		[Serializable]
		public class LastMode
		{
			public float MoveSpeed = 1.0f;
			public AttackHitIntervalParam AttackHitInterval = new AttackHitIntervalParam();
			public SideStepConditionParam SideStepParam = new SideStepConditionParam();
			public AttackConditionParam BackStep = new AttackConditionParam();
			public AttackConditionParam LeftPunchL = new AttackConditionParam();
			public AttackConditionParam LeftPunchR = new AttackConditionParam();
			public AttackConditionParam LeftPunchDown = new AttackConditionParam();
			public AttackConditionParam RightPunchL = new AttackConditionParam();
			public AttackConditionParam RightPunchR = new AttackConditionParam();
			public AttackConditionParam RightPunchDown = new AttackConditionParam();
			public AttackConditionParam BothUpperStandUp = new AttackConditionParam();
			public AttackConditionParam MountFourLeg = new AttackConditionParam();
		}

		[Serializable]
		public class WallMoveMode
		{
			public float MoveSpeed = 1.0f;
			public WallAttackConditionParam FallAttack = new WallAttackConditionParam();
			public WallAttackConditionParam FallAttackLow = new WallAttackConditionParam();
			public WallAttackConditionParam FallAttackRev = new WallAttackConditionParam();
			public WallAttackConditionParam CellAttack = new WallAttackConditionParam();
		}

		[Serializable]
		public class EscapeMode
		{
			public float MoveSpeed = 1.0f;
		}

		[Serializable]
		public class SneakMode
		{
			public float SneakTime;
			public float SneakAttackBeforWaitTime;
			public float LoopWaitTime;
			public AttackConditionParam CellAttack = new AttackConditionParam();
			public AttackConditionParam FloorAttack = new AttackConditionParam();
			public AttackConditionParam WindowAttack = new AttackConditionParam();
		}

		[Serializable]
		public class GenerateMode
		{
			public float GenerateTime = 5.0f;
			public int GenerateSuccessSpawnEm5400 = 1;
			public bool IsSpawnBugs;
			public float SpawnBugsIntervalTime;
			public int SpawnEm5400Num;
			public int SpawnEm5520Num;
		}

		public CommonParam MyCommonParam = new CommonParam();
		public DamageParam MyDamageParam = new DamageParam();
		public NormalMode NormalModeParam = new NormalMode();
		public LastMode LastModeParam = new LastMode();
		public WallMoveMode WallMoveModeParam = new WallMoveMode();
		public EscapeMode EscapeModeParam = new EscapeMode();
		public SneakMode SneakModeParam = new SneakMode();
		public GenerateMode GenerateModeParam = new GenerateMode();
	}
}
