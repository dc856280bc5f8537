using System;

namespace app
{
	/// <summary>
	/// Holds referenceable variable and motion state string hashes.
	/// </summary>
	public class Em3600Hash
	{
		/// <summary>
		/// Holds string hashes of variables.
		/// </summary>
		public class Variables
		{
			/// <summary>
			/// Index of hide motion.
			/// </summary>
			public static readonly uint iHideTypeNo = app.MotionDelegate.makeHash("HideTypeNo");
			/// <summary>
			/// Index of 'appear' motion.
			/// </summary>
			public static readonly uint iAppearTypeNo = app.MotionDelegate.makeHash("AppearTypeNo");
			/// <summary>
			/// Index of sneak motion.
			/// </summary>
			public static readonly uint iSneakTypeNo = app.MotionDelegate.makeHash("SneakTypeNo");
			/// <summary>
			/// Index of damage motion.
			/// </summary>
			public static readonly uint iDamageTypeNo = app.MotionDelegate.makeHash("DamageTypeNo");
			/// <summary>
			/// Index of four-leg reverse end type.
			/// </summary>
			public static readonly uint iFourLegRevEndType = app.MotionDelegate.makeHash("FourLegRevEndType");
			/// <summary>
			/// Index of step motion.
			/// </summary>
			public static readonly uint iStepTypeNo = app.MotionDelegate.makeHash("StepTypeNo");
			/// <summary>
			/// True if animation is at end.
			/// </summary>
			public static readonly uint bEnd = app.MotionDelegate.makeHash("bEnd");
			/// <summary>
			/// True if currently on wall.
			/// </summary>
			public static readonly uint bWall = app.MotionDelegate.makeHash("bWall");
			/// <summary>
			/// True if attacking.
			/// </summary>
			public static readonly uint bAttack = app.MotionDelegate.makeHash("bAttack");
			/// <summary>
			/// True if dying.
			/// </summary>
			public static readonly uint bDead = app.MotionDelegate.makeHash("bDead");
			/// <summary>
			/// True if sliding left.
			/// </summary>
			public static readonly uint bSlideLeft = app.MotionDelegate.makeHash("bSlideLeft");
			/// <summary>
			/// True if sliding right.
			/// </summary>
			public static readonly uint bSlideRight = app.MotionDelegate.makeHash("bSlideRight");
			/// <summary>
			/// Target angle.
			/// </summary>
			public static readonly uint fTargetAngle = app.MotionDelegate.makeHash("fTargetAngle");
			/// <summary>
			/// Target distance.
			/// </summary>
			public static readonly uint fTargetDist = app.MotionDelegate.makeHash("fTargetDist");
			/// <summary>
			/// World angle.
			/// </summary>
			public static readonly uint fWorldAngle = app.MotionDelegate.makeHash("fWorldAngle");
			/// <summary>
			/// Walk speed.
			/// </summary>
			public static readonly uint fWalkSpeed = app.MotionDelegate.makeHash("fWalkSpeed");
			/// <summary>
			/// Narrow walk value.
			/// </summary>
			public static readonly uint fNarrowWalk = app.MotionDelegate.makeHash("fNarrowWalk");
			/// <summary>
			/// Index of sneak damage.
			/// </summary>
			public static readonly uint iSneakDamageTypeNo = app.MotionDelegate.makeHash("SneakDamageTypeNo");
			/// <summary>
			/// Index of sneak end.
			/// </summary>
			public static readonly uint iSneakEndTypeNo = app.MotionDelegate.makeHash("SneakEndTypeNo");
		}

		/// <summary>
		/// Holds motion state string hashes.
		/// </summary>
		public class MotionStateTag
		{
			/// <summary>
			/// Each field holds the hash of the exact state name string, not of the field name.
			/// Code matches these against motion state tags by value, so the string must match the
			/// name used in the motion data.
			/// </summary>
			public static readonly uint JumpSStart = app.MotionDelegate.makeHash("JumpSStart");
			public static readonly uint JumpSLoop = app.MotionDelegate.makeHash("JumpSLoop");
			public static readonly uint JumpSEnd = app.MotionDelegate.makeHash("JumpSEnd");
			/// <summary>
			/// The S, M and B jump sets each come as Start, Loop and End. Add or remove states as a
			/// whole set so the three stay parallel.
			/// </summary>
			public static readonly uint JumpMStart = app.MotionDelegate.makeHash("JumpMStart");
			public static readonly uint JumpMLoop = app.MotionDelegate.makeHash("JumpMLoop");
			public static readonly uint JumpMEnd = app.MotionDelegate.makeHash("JumpMEnd");
			public static readonly uint JumpBStart = app.MotionDelegate.makeHash("JumpBStart");
			public static readonly uint JumpBLoop = app.MotionDelegate.makeHash("JumpBLoop");
			public static readonly uint JumpBEnd = app.MotionDelegate.makeHash("JumpBEnd");
			/// <summary>
			/// The field name differs from its string: this hashes "JumpAttackStart". A search for
			/// "JumpAttackWallStart" in the motion data will not find the state this value matches.
			/// </summary>
			public static readonly uint JumpAttackWallStart = app.MotionDelegate.makeHash("JumpAttackStart");
			/// <summary>
			/// Loop and End hash their own field names, unlike the Start entry above, which uses a
			/// shorter string.
			/// </summary>
			public static readonly uint JumpAttackWallLoop = app.MotionDelegate.makeHash("JumpAttackWallLoop");
			public static readonly uint JumpAttackWallEnd = app.MotionDelegate.makeHash("JumpAttackWallEnd");
			/// <summary>
			/// This hashes "JumpAttackCellStart", not the field name. Renaming the field does not
			/// change which state it matches.
			/// </summary>
			public static readonly uint JumpAttackWallCellStart = app.MotionDelegate.makeHash("JumpAttackCellStart");
			/// <summary>
			/// This hashes "JumpAttackRevStart", which has no "Wall" in it, unlike the field name.
			/// </summary>
			public static readonly uint JumpAttackWallRevStart = app.MotionDelegate.makeHash("JumpAttackRevStart");
			/// <summary>
			/// Here the field name and the hashed string are the same, unlike the three Start
			/// entries above.
			/// </summary>
			public static readonly uint JumpAttackCellRevStart = app.MotionDelegate.makeHash("JumpAttackCellRevStart");
			/// <summary>
			/// DamageFall runs Start, Loop, Slide and End. The Struggle pair below has a Loop and
			/// an End but no Start of its own.
			/// </summary>
			public static readonly uint DamageFallStart = app.MotionDelegate.makeHash("DamageFallStart");
			public static readonly uint DamageFallLoop = app.MotionDelegate.makeHash("DamageFallLoop");
			public static readonly uint DamageFallSlide = app.MotionDelegate.makeHash("DamageFallSlide");
			public static readonly uint DamageFallEnd = app.MotionDelegate.makeHash("DamageFallEnd");
			public static readonly uint DamageFallStruggleLoop = app.MotionDelegate.makeHash("DamageFallStruggleLoop");
			public static readonly uint DamageFallStruggleEnd = app.MotionDelegate.makeHash("DamageFallStruggleEnd");
			/// <summary>
			/// GenerateCancelWall and GenerateCancelCell further down also belong to the Generate
			/// family. They sit apart from this group, so check both places when changing it.
			/// </summary>
			public static readonly uint GenerateStart = app.MotionDelegate.makeHash("GenerateStart");
			public static readonly uint GenerateLoop = app.MotionDelegate.makeHash("GenerateLoop");
			public static readonly uint GenerateEnd = app.MotionDelegate.makeHash("GenerateEnd");
			public static readonly uint GenerateAttack = app.MotionDelegate.makeHash("GenerateAttack");
			public static readonly uint Combo = app.MotionDelegate.makeHash("Combo");
			public static readonly uint ComboEnd = app.MotionDelegate.makeHash("ComboEnd");
			public static readonly uint BackJumpStart = app.MotionDelegate.makeHash("BackJumpStart");
			public static readonly uint BackJumpWall = app.MotionDelegate.makeHash("BackJumpWall");
			public static readonly uint BackJumpGround = app.MotionDelegate.makeHash("BackJumpGround");
			public static readonly uint JumpCellStart = app.MotionDelegate.makeHash("JumpCellStart");
			public static readonly uint JumpCellEnd = app.MotionDelegate.makeHash("JumpCellEnd");
			public static readonly uint JumpCellSuccess = app.MotionDelegate.makeHash("JumpCellSuccess");
			/// <summary>
			/// TwoLegFall comes as Start, Loop and End.
			/// </summary>
			public static readonly uint TwoLegFallStart = app.MotionDelegate.makeHash("TwoLegFallStart");
			public static readonly uint TwoLegFallLoop = app.MotionDelegate.makeHash("TwoLegFallLoop");
			public static readonly uint TwoLegFallEnd = app.MotionDelegate.makeHash("TwoLegFallEnd");
			public static readonly uint GenerateCancelWall = app.MotionDelegate.makeHash("GenerateCancelWall");
			public static readonly uint GenerateCancelCell = app.MotionDelegate.makeHash("GenerateCancelCell");
			/// <summary>
			/// The start state carries "Rev", but the Loop and End after it do not. Code that
			/// builds these names by pattern would not produce this set.
			/// </summary>
			public static readonly uint FourLegRevFallStart = app.MotionDelegate.makeHash("FourLegRevFallStart");
			public static readonly uint FourLegFallLoop = app.MotionDelegate.makeHash("FourLegFallLoop");
			public static readonly uint FourLegFallEnd = app.MotionDelegate.makeHash("FourLegFallEnd");
		}
	}
}
