/*
 * Holds the Em4000 motion parameter names as uint hashes on a subclass of EnemyMotionHash. Each
 * name is hashed once by MotionDelegate.makeHash during static initialization and kept in a static
 * readonly field. The Hashes list then gathers all nineteen values so they can be handled as one
 * collection.
 */
using System.Collections.Generic;

namespace app {
	public class Em4000MotionHash : EnemyMotionHash {

		public static readonly uint isPivotTurnToMove = MotionDelegate.makeHash("isPivotTurnToMove");
		public static readonly uint iDodgeDirection = MotionDelegate.makeHash("iDodgeDirection");
		public static readonly uint iMimicryType = MotionDelegate.makeHash("iMimicryType");
		public static readonly uint isLostLeftLeg = MotionDelegate.makeHash("isLostLeftLeg");
		public static readonly uint isLostRightLeg = MotionDelegate.makeHash("isLostRightLeg");
		public static readonly uint isLostLeftArm = MotionDelegate.makeHash("isLostLeftArm");
		public static readonly uint isLostRightArm = MotionDelegate.makeHash("isLostRightArm");
		public static readonly uint iDeadVariation = MotionDelegate.makeHash("iDeadVariation");
		public static readonly uint iAttackSide = MotionDelegate.makeHash("iAttackSide");
		public static readonly uint iClimbVariation = MotionDelegate.makeHash("iClimbVariation");
		public static readonly uint isBlownAwayDead = MotionDelegate.makeHash("isBlownAwayDead");
		public static readonly uint isBlownAwayDeadDirFront = MotionDelegate.makeHash("isBlownAwayDeadDirFront");
		public static readonly uint isBlownAwayDeadPartsUpper = MotionDelegate.makeHash("isBlownAwayDeadPartsUpper");
		public static readonly uint iFaceDirectionType = MotionDelegate.makeHash("iFaceDirectionType");
		public static readonly uint isTargetLeftSide = MotionDelegate.makeHash("isTargetLeftSide");
		public static readonly uint iStandupVariation = MotionDelegate.makeHash("iStandupVariation");
		public static readonly uint iBreathType = MotionDelegate.makeHash("iBreathType");
		public static readonly uint iDodgeCancelVariation = MotionDelegate.makeHash("iDodgeCancelVariation");
		public static readonly uint iDodgeStrikeVariation = MotionDelegate.makeHash("iDodgeStrikeVariation");

		/// <summary>
		/// Static fields initialize in textual order, so this list must stay below the fields it
		/// reads. If it were moved above them, it would capture their default value of 0. Each of
		/// the 19 fields appears here once, with isTargetLeftSide and iStandupVariation in the
		/// reverse of their declaration order. A newly declared hash is not included unless it is
		/// also added here.
		/// </summary>
		public static readonly List<uint> Hashes = new List<uint>() {
			isPivotTurnToMove,
			iDodgeDirection,
			iMimicryType,
			isLostLeftLeg,
			isLostRightLeg,
			isLostLeftArm,
			isLostRightArm,
			iDeadVariation,
			iAttackSide,
			iClimbVariation,
			isBlownAwayDead,
			isBlownAwayDeadDirFront,
			isBlownAwayDeadPartsUpper,
			iFaceDirectionType,
			iStandupVariation,
			isTargetLeftSide,
			iBreathType,
			iDodgeCancelVariation,
			iDodgeStrikeVariation,
		};
	}
}
