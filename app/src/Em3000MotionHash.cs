/*
 * Computes the uint hashes of Em3000 motion names through MotionDelegate.makeHash, once at type
 * initialization. The hashes are grouped in nested static classes, so callers write paths such as
 * Em3000MotionHash.Param.Motion.bDeath. Param.Motion holds FSM variable names, and Tag holds tag
 * names split into a common group and an event action state group. Deriving from EnemyMotionHash
 * keeps the shared enemy hashes reachable through the same type.
 */
namespace app
{
	/// <summary>
	/// Hashes of the Em3000 motion variables and tags; each string is the name the motion data
	/// uses, the same as the field.
	/// </summary>
	public class Em3000MotionHash : EnemyMotionHash
	{
		public class Param
		{
			public class Motion
			{
				/// <summary>
				/// Each value depends only on its string, so a misspelling is not caught here; it
				/// only produces a different hash.
				/// </summary>
				public static readonly uint bAttackStart = MotionDelegate.makeHash("bAttackStart");
				public static readonly uint bBack = MotionDelegate.makeHash("bBack");
				public static readonly uint bBackL = MotionDelegate.makeHash("bBackL");
				public static readonly uint bBackR = MotionDelegate.makeHash("bBackR");
				public static readonly uint bCancelDamage = MotionDelegate.makeHash("bCancelDamage");
				public static readonly uint bDamage = MotionDelegate.makeHash("bDamage");
				public static readonly uint bDamageEndB = MotionDelegate.makeHash("bDamageEndB");
				public static readonly uint bDamageEndF = MotionDelegate.makeHash("bDamageEndF");
				public static readonly uint bDeath = MotionDelegate.makeHash("bDeath");
				public static readonly uint bDiscovery = MotionDelegate.makeHash("bDiscovery");
				/// <summary>
				/// bStart and bEnd here are built with MotionDelegate.makeHash, while the
				/// right-hand IK process hashes the same names with str.makeHash in its own fields.
				/// </summary>
				public static readonly uint bEnd = MotionDelegate.makeHash("bEnd");
				public static readonly uint bEndAttack = MotionDelegate.makeHash("bEndAttack");
				public static readonly uint bEndF = MotionDelegate.makeHash("bEndF");
				public static readonly uint bEndL = MotionDelegate.makeHash("bEndL");
				public static readonly uint bEndR = MotionDelegate.makeHash("bEndR");
				public static readonly uint bForward = MotionDelegate.makeHash("bForward");
				public static readonly uint bLeft = MotionDelegate.makeHash("bLeft");
				public static readonly uint bLoopEnd = MotionDelegate.makeHash("bLoopEnd");
				public static readonly uint bRest1 = MotionDelegate.makeHash("bRest1");
				public static readonly uint bRest2 = MotionDelegate.makeHash("bRest2");
				public static readonly uint bRight = MotionDelegate.makeHash("bRight");
				public static readonly uint bRush = MotionDelegate.makeHash("bRush");
				public static readonly uint bStart = MotionDelegate.makeHash("bStart");
			}
		}
		public class Tag
		{
			public class Common
			{
				/// <summary>
				/// OpenDoor also appears as a command name in Em3000CommandID. The tag and the
				/// command ID come from different helpers and are kept as separate fields.
				/// </summary>
				public static readonly uint OpenDoor = MotionDelegate.makeHash("OpenDoor");
			}
			public class EventActionState
			{
				/// <summary>
				/// Event action state tags are listed alphabetically. Start and end variants are
				/// separate entries, such as DestroyWallStart beside DestroyWall.
				/// </summary>
				public static readonly uint AttackDaveEM = MotionDelegate.makeHash("AttackDaveEM");
				public static readonly uint AttackDaveEMEnd = MotionDelegate.makeHash("AttackDaveEMEnd");
				public static readonly uint DestroyTable = MotionDelegate.makeHash("DestroyTable");
				public static readonly uint DestroyWall = MotionDelegate.makeHash("DestroyWall");
				public static readonly uint DestroyWallStart = MotionDelegate.makeHash("DestroyWallStart");
				public static readonly uint JackEventAppear = MotionDelegate.makeHash("JackEventAppear");
				public static readonly uint JackEventDead = MotionDelegate.makeHash("JackEventDead");
				public static readonly uint NoAttackDaveEM = MotionDelegate.makeHash("NoAttackDaveEM");
				public static readonly uint RollerJackEventAppear = MotionDelegate.makeHash("RollerJackEventAppear");
				public static readonly uint ScissorsJackEventAppear = MotionDelegate.makeHash("ScissorsJackEventAppear");
			}
		}
	}
}
