/*
 * Defines the hashes used by the Em4000 grapple handlers. Tag hashes name the motion tags that
 * handlers register through param.Hashes, and Fsm hashes name the boolean FSM variables the
 * handlers set and read. Each hash is computed once at type initialization with
 * MotionDelegate.makeHash from its own name string. Units gathers the Fsm flags so that
 * clearVariables and endProcess can reset them in one loop.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public partial class Em4000Grapple : EnemyGrappleBase
	{
		/// <summary>
		/// Extends GrappleBase.Hash, so the inherited tag and FSM hashes are reachable through the
		/// same Hash.Tag and Hash.Fsm names as the ones added here.
		/// </summary>
		public class Hash : GrappleBase.Hash
		{
			public class Tag : GrappleBase.Hash.Tag
			{
				public static readonly uint Judge               = MotionDelegate.makeHash("Judge");
				public static readonly uint GuardLoop           = MotionDelegate.makeHash("GuardLoop");
				public static readonly uint GuardFail           = MotionDelegate.makeHash("GuardFail");
				public static readonly uint Escape              = MotionDelegate.makeHash("Escape");
				public static readonly uint MountHit            = MotionDelegate.makeHash("MountHit");
				public static readonly uint MountLoop           = MotionDelegate.makeHash("MountLoop");
				public static readonly uint MountLoopInterval   = MotionDelegate.makeHash("MountLoopInterval");
				public static readonly uint MountMain           = MotionDelegate.makeHash("MountMain");
				public static readonly uint MountStandup        = MotionDelegate.makeHash("MountStandup");
				public static readonly uint MountKill           = MotionDelegate.makeHash("MountKill");
				public static readonly uint MountBlownAway      = MotionDelegate.makeHash("MountBlownAway");
				public static readonly uint MountBlownAwayPL    = MotionDelegate.makeHash("MountBlownAwayPL");
				public static readonly uint MountBlownAwayCrawl = MotionDelegate.makeHash("MountBlownAwayCrawl");
				public static readonly uint MountDead           = MotionDelegate.makeHash("MountDead");
				public static readonly uint MountHeadShot       = MotionDelegate.makeHash("MountHeadShot");
				public static readonly uint MountKickout        = MotionDelegate.makeHash("MountKickout");
				public static readonly uint BladeSlash          = MotionDelegate.makeHash("BladeSlash");
			}

			public class Fsm : GrappleBase.Hash.Fsm
			{
				public static readonly uint isCounter            = MotionDelegate.makeHash("isCounter");
				public static readonly uint isGuardFail          = MotionDelegate.makeHash("isGuardFail");
				public static readonly uint isMountHeadShot      = MotionDelegate.makeHash("isMountHeadShot");
				public static readonly uint isMountBlownAway     = MotionDelegate.makeHash("isMountBlownAway");
				public static readonly uint isMountBlownAwayPL   = MotionDelegate.makeHash("isMountBlownAwayPL");
				public static readonly uint isMountBlownAwayCrawl= MotionDelegate.makeHash("isMountBlownAwayCrawl");
				public static readonly uint isMountDead          = MotionDelegate.makeHash("isMountDead");
				public static readonly uint isMountKill          = MotionDelegate.makeHash("isMountKill");
				public static readonly uint isMountKickout       = MotionDelegate.makeHash("isMountKickout");
				public static readonly uint isMountStandupToDead = MotionDelegate.makeHash("isMountStandupToDead");
				public static readonly uint isMountLoopEnd       = MotionDelegate.makeHash("isMountLoopEnd");
				public static readonly uint isMountLeftSide      = MotionDelegate.makeHash("isMountLeftSide");

				/// <summary>
				/// Holds all twelve flags declared in this Fsm class, but not the inherited
				/// GrappleBase ones. A flag added here must also be added to Units, or it will not
				/// be reset between grapples.
				/// </summary>
				public static readonly List<uint> Units = new List<uint>
				{
					isCounter         ,
					isGuardFail       ,
					isMountHeadShot   ,
					isMountBlownAway  ,
					isMountBlownAwayPL,
					isMountBlownAwayCrawl,
					isMountDead       ,
					isMountKill       ,
					isMountKickout    ,
					isMountLoopEnd    ,
					isMountLeftSide   ,
					isMountStandupToDead,
				};

				/// <summary>
				/// The values are explicit: Kill is 0, BlownAway 1, HeadShot 2 and KickOut 3, with
				/// Invalid set to -1, outside that range.
				/// </summary>
				public enum MountFinishType
				{
					Kill = 0,
					BlownAway,
					HeadShot,
					KickOut,
					Invalid = -1,
				};
			}
		}
	}
}
