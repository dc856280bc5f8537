using System.Collections.Generic;

namespace app {
	/// <summary>
	/// Hashed motion variable names shared by the molded enemies, on top of the shared enemy ones.
	/// Each value is makeHash of its own name, like Em4000MotionHash.
	/// </summary>
	public class MoldedMotionHash : EnemyMotionHash {

		public new class Variables : EnemyMotionHash.Variables {
			// Angle of the pivot turn toward the navigation path (or the target).
			public static readonly uint PivotAngleFromNavi = MotionDelegate.makeHash("fPivotAngleFromNavi");
		}

		/// <summary>
		/// Every variable the molded controller resets together: the shared enemy ones and those above.
		/// </summary>
		public static new readonly List<uint> Hashes = new List<uint>(EnemyMotionHash.Hashes) {
			Variables.PivotAngleFromNavi,
		};
	}
}
