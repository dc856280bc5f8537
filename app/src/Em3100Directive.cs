using System;

namespace app
{
	/// <summary>
	/// Battle directive of Em3100, read through Em3100Think.currentDirective: one group of values
	/// per situation the enemy meets, the bug hole, the first encounter (FF) and the patrol.
	/// </summary>
	public class Em3100Directive : EnemyDirective
	{
		[Serializable]
		public class BugHoleParam
		{
			/// <summary>Sleep after each attack.</summary>
			public float AttackIntervalSec;
			/// <summary>Time after which a fallen enemy dies by itself.</summary>
			public float AutoDeadTimerSec;
			/// <summary>Length of one loop of the instructing motion.</summary>
			public float InstructLoopTimerSec;
			public float StunTimeSec;
			/// <summary>Interval between the Em5400 spawns while the bug hole is tense.</summary>
			public float Em5400SpawnInterval = 4.0f;
			/// <summary>Em5520 called out of the bug hole by one instruction.</summary>
			public int NumInstructEm5520 = 1;
		}

		[Serializable]
		public class FFParam
		{
			/// <summary>How long the enemy looks at the player.</summary>
			public float LookAtPLTimerSec;
			/// <summary>Name of the vision sensor parameter set used in this situation.</summary>
			public string UseVisionParamName = "";
		}

		[Serializable]
		public class PatrolParam
		{
			/// <summary>At this health or below the patrol may dash.</summary>
			public float ThreashouldHPDash;
			/// <summary>Em5400 and Em5520 called by one patrol instruction.</summary>
			public int NumInstructEm5400 = 1;
			public int NumInstructEm5520 = 1;
			/// <summary>Name of the vision sensor parameter set used in this situation.</summary>
			public string UseVisionParamName = "";
		}

		public BugHoleParam bugHoleParam = new BugHoleParam();
		public FFParam fFParam = new FFParam();
		public PatrolParam patrolParam = new PatrolParam();
	}
}
