/*
 * Gives the Em4100 motion variables as hashes, computed once when the class is first used, so code
 * compares uint values instead of strings. Each field is the hash of its own name string, and
 * Hashes gathers all sixteen in declaration order.
 */
using System.Collections.Generic;

namespace app {
	/// <summary>
	/// Hashed motion variable names of Em4100, on top of the shared enemy ones. Each value is
	/// makeHash of its own name, like Em4000MotionHash.
	/// </summary>
	public class Em4100MotionHash : EnemyMotionHash {

		/// <summary>
		/// Static initializers run in textual order, so every field here is set before the Hashes
		/// list below reads it. Moving the list above them would fill it with zeros.
		/// </summary>
		public static readonly uint fAroundDirectionBlendRate = MotionDelegate.makeHash("fAroundDirectionBlendRate");
		public static readonly uint iAttackSide = MotionDelegate.makeHash("iAttackSide");
		public static readonly uint iBackstepType = MotionDelegate.makeHash("iBackstepType");
		public static readonly uint iDamageCancelDir = MotionDelegate.makeHash("iDamageCancelDir");
		public static readonly uint iDamageCancelParts = MotionDelegate.makeHash("iDamageCancelParts");
		public static readonly uint iDeadVariation = MotionDelegate.makeHash("iDeadVariation");
		public static readonly uint iDodgeVariation = MotionDelegate.makeHash("iDodgeVariation");
		public static readonly uint iJumpVariation = MotionDelegate.makeHash("iJumpVariation");
		public static readonly uint iStandupVariation = MotionDelegate.makeHash("iStandupVariation");
		public static readonly uint iThreatVariation = MotionDelegate.makeHash("iThreatVariation");
		public static readonly uint iWallAttackType = MotionDelegate.makeHash("iWallAttackType");
		public static readonly uint isAngerMode = MotionDelegate.makeHash("isAngerMode");
		public static readonly uint isAroundJumpable = MotionDelegate.makeHash("isAroundJumpable");
		public static readonly uint isAroundTargetToFront = MotionDelegate.makeHash("isAroundTargetToFront");
		public static readonly uint isAroundTargetToLeft = MotionDelegate.makeHash("isAroundTargetToLeft");
		/// <summary>
		/// A new variable must be added both as a field and to Hashes, because the list does not
		/// pick up fields by itself.
		/// </summary>
		public static readonly uint isBlownAwayDead = MotionDelegate.makeHash("isBlownAwayDead");

		/// <summary>
		/// The variables above, which the controller resets together.
		/// </summary>
		public static readonly List<uint> Hashes = new List<uint>() {
			fAroundDirectionBlendRate,
			iAttackSide,
			iBackstepType,
			iDamageCancelDir,
			iDamageCancelParts,
			iDeadVariation,
			iDodgeVariation,
			iJumpVariation,
			iStandupVariation,
			iThreatVariation,
			iWallAttackType,
			isAngerMode,
			isAroundJumpable,
			isAroundTargetToFront,
			isAroundTargetToLeft,
			isBlownAwayDead,
		};
	}
}
