using via;
using static via.str;

namespace app
{
	/// <summary>
	/// Em8500 (the face in the wall) joint catalogue: the joints its evaluators and the projectile
	/// attack look up by hash. The lower-lip name is the one the projectile is parented to; the
	/// eye and nose names are the skeleton's, which the code spells nowhere else (engine data).
	/// </summary>
	public class Em8500Joint
	{
		public class Name
		{
			public const string LipsBelowMiddle = "_09_Lips_Below_Middle";
			public const string LeftEye = "L_Eye";
			public const string RightEye = "R_Eye";
			public const string NoseBelow = "Nose_Below";
		}

		public class Hash
		{
			public static readonly uint LipsBelowMiddle = makeHash( Name.LipsBelowMiddle );
			public static readonly uint LeftEye = makeHash( Name.LeftEye );
			public static readonly uint RightEye = makeHash( Name.RightEye );
			public static readonly uint NoseBelow = makeHash( Name.NoseBelow );
		}
	}
}
