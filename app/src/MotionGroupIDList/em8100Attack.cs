/*
 * Declares a fixed set of MotionGroupID values and gathers the current ones into AllIDs. Each
 * value is built once from its own literal Guid with both integers 0. The class's static
 * initializer sets them, and they are only read afterwards. L and R variants are separate fields
 * with distinct Guids rather than one Guid with different integers. Shout carries the Obsolete
 * attribute, so code that names it gets a compiler warning, and it is left out of AllIDs, so loops
 * over the array never see it.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Attack
	{
		/// <summary>
		/// Empty public constructor. All members are static, so an instance carries no state, and
		/// the IDs are set by the type initializer whether or not one is created.
		/// </summary>
		public em8100Attack()
		{
		}
		
		/// <summary>
		/// 斬るL
		/// </summary>
		public static readonly MotionGroupID CleaveL = new MotionGroupID( new Guid( "c71b65ff-5e94-485e-94f9-c1a8c4b01a2e" ), 0, 0 );
		
		/// <summary>
		/// 斬るR
		/// </summary>
		public static readonly MotionGroupID CleaveR = new MotionGroupID( new Guid( "b8e824b3-67f4-4508-9ff1-4938c3d16b7e" ), 0, 0 );
		
		/// <summary>
		/// 飛沫発射
		/// </summary>
		public static readonly MotionGroupID Splash = new MotionGroupID( new Guid( "3f130f4d-de63-4a3e-9e39-e13d9020e819" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]飛沫
		/// </summary>
		public static readonly MotionGroupID SplashGrab = new MotionGroupID( new Guid( "6aa3eded-a964-48aa-a731-a71660282cb7" ), 0, 0 );
		
		/// <summary>
		/// ビーム攻撃L
		/// </summary>
		public static readonly MotionGroupID StrikeBeamL = new MotionGroupID( new Guid( "09af7db3-0d55-4b25-8c8e-d3185e2d1e65" ), 0, 0 );
		
		/// <summary>
		/// ビーム攻撃R
		/// </summary>
		public static readonly MotionGroupID StrikeBeamR = new MotionGroupID( new Guid( "29fd8fcf-8fb7-48c5-94b4-fd101881a3c2" ), 0, 0 );
		
		/// <summary>
		/// 横打ち[掴み]L
		/// </summary>
		public static readonly MotionGroupID StrikeGrabL = new MotionGroupID( new Guid( "4f0dde06-c39f-43c5-86d6-0acc74fc18c8" ), 0, 0 );
		
		/// <summary>
		/// 横打ち[掴み]R
		/// </summary>
		public static readonly MotionGroupID StrikeGrabR = new MotionGroupID( new Guid( "602c9cb2-38e2-45c4-9dc9-3a551c83a0e0" ), 0, 0 );
		
		/// <summary>
		/// 横打ち
		/// </summary>
		public static readonly MotionGroupID StrikeL = new MotionGroupID( new Guid( "562830ba-d04b-4f1a-8431-2faa7107c8eb" ), 0, 0 );
		
		/// <summary>
		/// 横打ち（ビーム乗り）L
		/// </summary>
		public static readonly MotionGroupID StrikeOnBeamL = new MotionGroupID( new Guid( "302aa413-a6e1-49b0-ad1a-28a9361a4ff3" ), 0, 0 );
		
		/// <summary>
		/// 横打ち（ビーム乗り）R
		/// </summary>
		public static readonly MotionGroupID StrikeOnBeamR = new MotionGroupID( new Guid( "61d3d523-9968-4fbb-a587-72337905dd00" ), 0, 0 );
		
		/// <summary>
		/// 横打ち
		/// </summary>
		public static readonly MotionGroupID StrikeR = new MotionGroupID( new Guid( "d07ca4fb-3cad-4324-99f0-617abe465c1e" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]横打ち立ち待機L
		/// </summary>
		public static readonly MotionGroupID StrikeStandL = new MotionGroupID( new Guid( "b7a2e272-8f90-4d1c-b10a-f8c0fd75522e" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]横打ち立ち待機R
		/// </summary>
		public static readonly MotionGroupID StrikeStandR = new MotionGroupID( new Guid( "9404847a-aab5-4147-b8e2-a01f81cf0875" ), 0, 0 );
		
		/// <summary>
		/// 援護-ビーム攻撃L (移動/待機/衝突/ターンダメージ後継続)
		/// </summary>
		public static readonly MotionGroupID SupportStrikeBeamL = new MotionGroupID( new Guid( "95cdd707-63d3-4470-8c88-12ce6e5cf03b" ), 0, 0 );
		
		/// <summary>
		/// 援護-ビーム攻撃R (移動/待機/衝突/ターンダメージ後継続)
		/// </summary>
		public static readonly MotionGroupID SupportStrikeBeamR = new MotionGroupID( new Guid( "37407c3b-75cc-433f-ae46-42f669a23d57" ), 0, 0 );
		
		/// <summary>
		/// 援護-横打ちL(移動/待機/衝突/ターンダメージ後継続)
		/// </summary>
		public static readonly MotionGroupID SupportStrikeL = new MotionGroupID( new Guid( "58fc047c-b9d2-4e56-8834-5c22a7e0f5d9" ), 0, 0 );
		
		/// <summary>
		/// 援護-横打ちR(移動/待機/衝突/ターンダメージ後継続)
		/// </summary>
		public static readonly MotionGroupID SupportStrikeR = new MotionGroupID( new Guid( "2c0ca9b8-38fe-4934-a9d6-7f79c2302d30" ), 0, 0 );
		
		/// <summary>
		/// 尻尾攻撃 横L
		/// </summary>
		public static readonly MotionGroupID TailL = new MotionGroupID( new Guid( "83e14f61-d4a4-48a9-befb-2d9e53e3d702" ), 0, 0 );
		
		/// <summary>
		/// 尻尾攻撃 横R
		/// </summary>
		public static readonly MotionGroupID TailR = new MotionGroupID( new Guid( "ffa33e08-1054-4b41-8fd1-aa27f2a476cf" ), 0, 0 );
		
		/// <summary>
		/// [ビーム移動中]ビーム直撃L
		/// </summary>
		public static readonly MotionGroupID TStrikeBeamL = new MotionGroupID( new Guid( "699c8016-3daa-4d46-b100-dd83ef360c51" ), 0, 0 );
		
		/// <summary>
		/// [ビーム移動中]ビーム直撃R
		/// </summary>
		public static readonly MotionGroupID TStrikeBeamR = new MotionGroupID( new Guid( "6831e6fd-23c0-4514-82b9-e8cab1423722" ), 0, 0 );
		
		/// <summary>
		/// 吼える
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/05/30"  )]
		public static readonly MotionGroupID Shout = new MotionGroupID( new Guid( "95c334e3-ec5d-4b19-9b0f-678238998966" ), 0, 0 );
		
		/// <summary>
		/// Lists the 22 current IDs in the order their fields are declared. Shout, the 23rd field,
		/// is not included, so code that collects attack motions through this array will not find
		/// it, even though the field still exists and still holds its Guid. Static initializers run
		/// top to bottom, so this array has to stay below the fields it reads. Moved above them, it
		/// would hold their default values rather than the IDs. A field added later must also be
		/// added here to be seen by such loops.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			CleaveL, 
			CleaveR, 
			Splash, 
			SplashGrab, 
			StrikeBeamL, 
			StrikeBeamR, 
			StrikeGrabL, 
			StrikeGrabR, 
			StrikeL, 
			StrikeOnBeamL, 
			StrikeOnBeamR, 
			StrikeR, 
			StrikeStandL, 
			StrikeStandR, 
			SupportStrikeBeamL, 
			SupportStrikeBeamR, 
			SupportStrikeL, 
			SupportStrikeR, 
			TailL, 
			TailR, 
			TStrikeBeamL, 
			TStrikeBeamR, 
		};
	}
}
