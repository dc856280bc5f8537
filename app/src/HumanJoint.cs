/*
 * Names the joints of a humanoid skeleton as string constants in the nested Name class. It pairs
 * each name with a uint in the nested Hash class, computed once by passing that same constant to
 * makeHash from via.str. Name also gathers the constants into two arrays: All, holding every name,
 * and WeaponAttach, a three-entry subset. Nothing here derives one part from another, so a joint
 * added to Name needs its own Hash field and its own All entry.
 */
using via;
using static via.str;

namespace app
{
	/// <summary>
	/// 人型体関節カタログ
	/// </summary>
	public class HumanJoint
	{
		/// <summary>
		/// Each constant's value is its own identifier spelled exactly, case included. Being const,
		/// the values are copied into calling code at build time, so callers in other assemblies
		/// keep the old text until they are rebuilt.
		/// </summary>
		public class Name
		{
			/// <summary>
			/// root heads the list and is the first entry of All; it has no L_ or R_ prefix, like
			/// the trunk and head names further down.
			/// </summary>
			public const string root = "root";
			public const string Hip = "Hip";
			/// <summary>
			/// The L_ leg names run from L_Thigh to L_Toe, followed by the _s and _s1 variants. The
			/// R_ block below repeats the same suffixes in the same order, so keep the two sides
			/// parallel when either one is edited.
			/// </summary>
			public const string L_Thigh = "L_Thigh";
			public const string L_Shin = "L_Shin";
			public const string L_Foot = "L_Foot";
			public const string L_Toe = "L_Toe";
			public const string L_Shin_s = "L_Shin_s";
			public const string L_Thigh_s = "L_Thigh_s";
			public const string L_Thigh_s1 = "L_Thigh_s1";
			public const string R_Thigh = "R_Thigh";
			public const string R_Shin = "R_Shin";
			public const string R_Foot = "R_Foot";
			public const string R_Toe = "R_Toe";
			public const string R_Shin_s = "R_Shin_s";
			public const string R_Thigh_s = "R_Thigh_s";
			public const string R_Thigh_s1 = "R_Thigh_s1";
			/// <summary>
			/// Waist, Stomach and Chest have no side prefix and sit between the leg blocks and the
			/// L_ arm block, both here and in All.
			/// </summary>
			public const string Waist = "Waist";
			public const string Stomach = "Stomach";
			public const string Chest = "Chest";
			/// <summary>
			/// The L_ arm block runs L_Shoulder, L_UpperArm, L_Forearm with its _s1 and _s2
			/// variants, then L_Hand and the names after it; R_Shoulder onward mirrors it entry for
			/// entry.
			/// </summary>
			public const string L_Shoulder = "L_Shoulder";
			public const string L_UpperArm = "L_UpperArm";
			public const string L_Forearm = "L_Forearm";
			public const string L_Forearm_s1 = "L_Forearm_s1";
			public const string L_Forearm_s2 = "L_Forearm_s2";
			public const string L_Hand = "L_Hand";
			/// <summary>
			/// IndexF, MiddleF, PinkyF, RingF and Thumb each take suffixes 1 to 3, and these
			/// groups, with L_Palm among them, are listed in alphabetical order.
			/// </summary>
			public const string L_IndexF1 = "L_IndexF1";
			public const string L_IndexF2 = "L_IndexF2";
			public const string L_IndexF3 = "L_IndexF3";
			public const string L_MiddleF1 = "L_MiddleF1";
			public const string L_MiddleF2 = "L_MiddleF2";
			public const string L_MiddleF3 = "L_MiddleF3";
			public const string L_Palm = "L_Palm";
			public const string L_PinkyF1 = "L_PinkyF1";
			public const string L_PinkyF2 = "L_PinkyF2";
			public const string L_PinkyF3 = "L_PinkyF3";
			public const string L_RingF1 = "L_RingF1";
			public const string L_RingF2 = "L_RingF2";
			public const string L_RingF3 = "L_RingF3";
			public const string L_Thumb1 = "L_Thumb1";
			public const string L_Thumb2 = "L_Thumb2";
			public const string L_Thumb3 = "L_Thumb3";
			/// <summary>
			/// L_Wep is one of the three names repeated in WeaponAttach.
			/// </summary>
			public const string L_Wep = "L_Wep";
			public const string L_Hand_s = "L_Hand_s";
			/// <summary>
			/// The L_UpperArm_s variants are listed s2 to s5 with s1 last, and All and Hash keep
			/// that same order.
			/// </summary>
			public const string L_UpperArm_s2 = "L_UpperArm_s2";
			public const string L_UpperArm_s3 = "L_UpperArm_s3";
			public const string L_UpperArm_s4 = "L_UpperArm_s4";
			public const string L_UpperArm_s5 = "L_UpperArm_s5";
			public const string L_UpperArm_s1 = "L_UpperArm_s1";
			/// <summary>
			/// Neck, Head, the two _Eye names and Neck_s break the L_/R_ split and sit between the
			/// two arm blocks.
			/// </summary>
			public const string Neck = "Neck";
			public const string Head = "Head";
			public const string L_Eye = "L_Eye";
			public const string R_Eye = "R_Eye";
			public const string Neck_s = "Neck_s";
			public const string R_Shoulder = "R_Shoulder";
			public const string R_UpperArm = "R_UpperArm";
			public const string R_Forearm = "R_Forearm";
			public const string R_Forearm_s1 = "R_Forearm_s1";
			public const string R_Forearm_s2 = "R_Forearm_s2";
			public const string R_Hand = "R_Hand";
			public const string R_IndexF1 = "R_IndexF1";
			public const string R_IndexF2 = "R_IndexF2";
			public const string R_IndexF3 = "R_IndexF3";
			public const string R_MiddleF1 = "R_MiddleF1";
			public const string R_MiddleF2 = "R_MiddleF2";
			public const string R_MiddleF3 = "R_MiddleF3";
			public const string R_Palm = "R_Palm";
			public const string R_PinkyF1 = "R_PinkyF1";
			public const string R_PinkyF2 = "R_PinkyF2";
			public const string R_PinkyF3 = "R_PinkyF3";
			public const string R_RingF1 = "R_RingF1";
			public const string R_RingF2 = "R_RingF2";
			public const string R_RingF3 = "R_RingF3";
			public const string R_Thumb1 = "R_Thumb1";
			public const string R_Thumb2 = "R_Thumb2";
			public const string R_Thumb3 = "R_Thumb3";
			public const string R_Wep = "R_Wep";
			public const string R_Hand_s = "R_Hand_s";
			public const string R_UpperArm_s2 = "R_UpperArm_s2";
			public const string R_UpperArm_s3 = "R_UpperArm_s3";
			public const string R_UpperArm_s4 = "R_UpperArm_s4";
			public const string R_UpperArm_s5 = "R_UpperArm_s5";
			public const string R_UpperArm_s1 = "R_UpperArm_s1";
			/// <summary>
			/// Null_Offset has no side prefix and is the last entry of both All and WeaponAttach.
			/// </summary>
			public const string Null_Offset = "Null_Offset";

			/// <summary>
			/// All repeats every constant above in declaration order, 83 entries with no
			/// duplicates, so a walk over it visits root first and Null_Offset last. The field is
			/// readonly but its elements are not, and every caller shares this one array. Because
			/// PlayerJoint.Name inherits this field, PlayerJoint.Name.All is this same array and
			/// lacks the player-only names.
			/// </summary>
			public static readonly string[] All = new[]
			{
				root,
				Hip,
				L_Thigh,
				L_Shin,
				L_Foot,
				L_Toe,
				L_Shin_s,
				L_Thigh_s,
				L_Thigh_s1,
				R_Thigh,
				R_Shin,
				R_Foot,
				R_Toe,
				R_Shin_s,
				R_Thigh_s,
				R_Thigh_s1,
				Waist,
				Stomach,
				Chest,
				L_Shoulder,
				L_UpperArm,
				L_Forearm,
				L_Forearm_s1,
				L_Forearm_s2,
				L_Hand,
				L_IndexF1,
				L_IndexF2,
				L_IndexF3,
				L_MiddleF1,
				L_MiddleF2,
				L_MiddleF3,
				L_Palm,
				L_PinkyF1,
				L_PinkyF2,
				L_PinkyF3,
				L_RingF1,
				L_RingF2,
				L_RingF3,
				L_Thumb1,
				L_Thumb2,
				L_Thumb3,
				L_Wep,
				L_Hand_s,
				L_UpperArm_s2,
				L_UpperArm_s3,
				L_UpperArm_s4,
				L_UpperArm_s5,
				L_UpperArm_s1,
				Neck,
				Head,
				L_Eye,
				R_Eye,
				Neck_s,
				R_Shoulder,
				R_UpperArm,
				R_Forearm,
				R_Forearm_s1,
				R_Forearm_s2,
				R_Hand,
				R_IndexF1,
				R_IndexF2,
				R_IndexF3,
				R_MiddleF1,
				R_MiddleF2,
				R_MiddleF3,
				R_Palm,
				R_PinkyF1,
				R_PinkyF2,
				R_PinkyF3,
				R_RingF1,
				R_RingF2,
				R_RingF3,
				R_Thumb1,
				R_Thumb2,
				R_Thumb3,
				R_Wep,
				R_Hand_s,
				R_UpperArm_s2,
				R_UpperArm_s3,
				R_UpperArm_s4,
				R_UpperArm_s5,
				R_UpperArm_s1,
				Null_Offset,
			};

			/// <summary>
			/// WeaponAttach lists R_Wep before L_Wep, the reverse of their order in All, so an
			/// index into one array does not carry over to the other.
			/// </summary>
			public static readonly string[] WeaponAttach = new[]
			{
				R_Wep,
				L_Wep,
				Null_Offset,
			};
		}

		/// <summary>
		/// These fields are static readonly rather than const because makeHash is a method call.
		/// They are filled in declaration order when the type is initialized, before first use, and
		/// keep those values from then on.
		/// </summary>
		public class Hash
		{
			/// <summary>
			/// Each field passes the Name constant of the same identifier to makeHash, so a hash
			/// changes only when that name string changes. Values stored elsewhere that were built
			/// from the old string would then no longer match.
			/// </summary>
			public static readonly uint root					= makeHash( Name.root );
			public static readonly uint Hip						= makeHash( Name.Hip );
			public static readonly uint L_Thigh					= makeHash( Name.L_Thigh );
			public static readonly uint L_Shin					= makeHash( Name.L_Shin );
			public static readonly uint L_Foot					= makeHash( Name.L_Foot );
			public static readonly uint L_Toe					= makeHash( Name.L_Toe );
			public static readonly uint L_Shin_s				= makeHash( Name.L_Shin_s );
			public static readonly uint L_Thigh_s				= makeHash( Name.L_Thigh_s );
			public static readonly uint L_Thigh_s1				= makeHash( Name.L_Thigh_s1 );
			public static readonly uint R_Thigh					= makeHash( Name.R_Thigh );
			public static readonly uint R_Shin					= makeHash( Name.R_Shin );
			public static readonly uint R_Foot					= makeHash( Name.R_Foot );
			public static readonly uint R_Toe					= makeHash( Name.R_Toe );
			public static readonly uint R_Shin_s				= makeHash( Name.R_Shin_s );
			public static readonly uint R_Thigh_s				= makeHash( Name.R_Thigh_s );
			public static readonly uint R_Thigh_s1				= makeHash( Name.R_Thigh_s1 );
			public static readonly uint Waist					= makeHash( Name.Waist );
			public static readonly uint Stomach					= makeHash( Name.Stomach );
			public static readonly uint Chest					= makeHash( Name.Chest );
			public static readonly uint L_Shoulder				= makeHash( Name.L_Shoulder );
			public static readonly uint L_UpperArm				= makeHash( Name.L_UpperArm );
			public static readonly uint L_Forearm				= makeHash( Name.L_Forearm );
			public static readonly uint L_Forearm_s1			= makeHash( Name.L_Forearm_s1 );
			public static readonly uint L_Forearm_s2			= makeHash( Name.L_Forearm_s2 );
			public static readonly uint L_Hand					= makeHash( Name.L_Hand );
			public static readonly uint L_IndexF1				= makeHash( Name.L_IndexF1 );
			public static readonly uint L_IndexF2				= makeHash( Name.L_IndexF2 );
			public static readonly uint L_IndexF3				= makeHash( Name.L_IndexF3 );
			public static readonly uint L_MiddleF1				= makeHash( Name.L_MiddleF1 );
			public static readonly uint L_MiddleF2				= makeHash( Name.L_MiddleF2 );
			public static readonly uint L_MiddleF3				= makeHash( Name.L_MiddleF3 );
			public static readonly uint L_Palm					= makeHash( Name.L_Palm );
			public static readonly uint L_PinkyF1				= makeHash( Name.L_PinkyF1 );
			public static readonly uint L_PinkyF2				= makeHash( Name.L_PinkyF2 );
			public static readonly uint L_PinkyF3				= makeHash( Name.L_PinkyF3 );
			public static readonly uint L_RingF1				= makeHash( Name.L_RingF1 );
			public static readonly uint L_RingF2				= makeHash( Name.L_RingF2 );
			public static readonly uint L_RingF3				= makeHash( Name.L_RingF3 );
			public static readonly uint L_Thumb1				= makeHash( Name.L_Thumb1 );
			public static readonly uint L_Thumb2				= makeHash( Name.L_Thumb2 );
			public static readonly uint L_Thumb3				= makeHash( Name.L_Thumb3 );
			public static readonly uint L_Wep					= makeHash( Name.L_Wep );
			public static readonly uint L_Hand_s				= makeHash( Name.L_Hand_s );
			public static readonly uint L_UpperArm_s2			= makeHash( Name.L_UpperArm_s2 );
			public static readonly uint L_UpperArm_s3			= makeHash( Name.L_UpperArm_s3 );
			public static readonly uint L_UpperArm_s4			= makeHash( Name.L_UpperArm_s4 );
			public static readonly uint L_UpperArm_s5			= makeHash( Name.L_UpperArm_s5 );
			public static readonly uint L_UpperArm_s1			= makeHash( Name.L_UpperArm_s1 );
			public static readonly uint Neck					= makeHash( Name.Neck );
			public static readonly uint Head					= makeHash( Name.Head );
			public static readonly uint L_Eye					= makeHash( Name.L_Eye );
			public static readonly uint R_Eye					= makeHash( Name.R_Eye );
			public static readonly uint Neck_s					= makeHash( Name.Neck_s );
			public static readonly uint R_Shoulder				= makeHash( Name.R_Shoulder );
			public static readonly uint R_UpperArm				= makeHash( Name.R_UpperArm );
			public static readonly uint R_Forearm				= makeHash( Name.R_Forearm );
			public static readonly uint R_Forearm_s1			= makeHash( Name.R_Forearm_s1 );
			public static readonly uint R_Forearm_s2			= makeHash( Name.R_Forearm_s2 );
			public static readonly uint R_Hand					= makeHash( Name.R_Hand );
			public static readonly uint R_IndexF1				= makeHash( Name.R_IndexF1 );
			public static readonly uint R_IndexF2				= makeHash( Name.R_IndexF2 );
			public static readonly uint R_IndexF3				= makeHash( Name.R_IndexF3 );
			public static readonly uint R_MiddleF1				= makeHash( Name.R_MiddleF1 );
			public static readonly uint R_MiddleF2				= makeHash( Name.R_MiddleF2 );
			public static readonly uint R_MiddleF3				= makeHash( Name.R_MiddleF3 );
			public static readonly uint R_Palm					= makeHash( Name.R_Palm );
			public static readonly uint R_PinkyF1				= makeHash( Name.R_PinkyF1 );
			public static readonly uint R_PinkyF2				= makeHash( Name.R_PinkyF2 );
			public static readonly uint R_PinkyF3				= makeHash( Name.R_PinkyF3 );
			public static readonly uint R_RingF1				= makeHash( Name.R_RingF1 );
			public static readonly uint R_RingF2				= makeHash( Name.R_RingF2 );
			public static readonly uint R_RingF3				= makeHash( Name.R_RingF3 );
			public static readonly uint R_Thumb1				= makeHash( Name.R_Thumb1 );
			public static readonly uint R_Thumb2				= makeHash( Name.R_Thumb2 );
			public static readonly uint R_Thumb3				= makeHash( Name.R_Thumb3 );
			public static readonly uint R_Wep					= makeHash( Name.R_Wep );
			public static readonly uint R_Hand_s				= makeHash( Name.R_Hand_s );
			public static readonly uint R_UpperArm_s2			= makeHash( Name.R_UpperArm_s2 );
			public static readonly uint R_UpperArm_s3			= makeHash( Name.R_UpperArm_s3 );
			public static readonly uint R_UpperArm_s4			= makeHash( Name.R_UpperArm_s4 );
			public static readonly uint R_UpperArm_s5			= makeHash( Name.R_UpperArm_s5 );
			public static readonly uint R_UpperArm_s1			= makeHash( Name.R_UpperArm_s1 );
			/// <summary>
			/// Hash has no array counterpart to Name.All, so code that needs every hash must hash
			/// the entries of All itself.
			/// </summary>
			public static readonly uint Null_Offset				= makeHash( Name.Null_Offset );
		}
	}
}
