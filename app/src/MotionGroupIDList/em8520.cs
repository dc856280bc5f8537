/*
 * Declares eleven MotionGroupID values and lists all of them in AllIDs. Each value is built from
 * its own literal Guid with integers 0 and 0 and is exposed as a static readonly field. Each bite
 * attack field is paired with a separate Ready field that has its own Guid, for example
 * BiteAttackv1 and BiteAttackv1Ready. Code that needs both must name both.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8520
	{
		/// <summary>
		/// Empty public constructor. Every member is static, so an instance holds no state and the
		/// IDs are set by the type initializer either way.
		/// </summary>
		public em8520()
		{
		}
		
		/// <summary>
		/// 登場
		/// </summary>
		public static readonly MotionGroupID Appear = new MotionGroupID( new Guid( "d66aba82-39b3-4e04-ab3f-0c3fee91bd04" ), 0, 0 );
		
		/// <summary>
		/// 噛み付く-long-v1
		/// </summary>
		public static readonly MotionGroupID BiteAttackLongv1 = new MotionGroupID( new Guid( "318d24af-561a-4a53-9a18-d9275221cd57" ), 0, 0 );
		
		/// <summary>
		/// キーフレーム;噛み付く-long-v1_ready
		/// </summary>
		public static readonly MotionGroupID BiteAttackLongv1Ready = new MotionGroupID( new Guid( "e2cb9dfe-c022-471a-92fb-3b7304272f1d" ), 0, 0 );
		
		/// <summary>
		/// 噛み付く-v1
		/// </summary>
		public static readonly MotionGroupID BiteAttackv1 = new MotionGroupID( new Guid( "fb018972-ec69-4926-b311-b4d8f72a8770" ), 0, 0 );
		
		/// <summary>
		/// キーフレーム;噛み付く-v1_ready
		/// </summary>
		public static readonly MotionGroupID BiteAttackv1Ready = new MotionGroupID( new Guid( "15fcfecc-0bf0-47d3-999b-160b573a46fc" ), 0, 0 );
		
		/// <summary>
		/// 噛み付く
		/// </summary>
		public static readonly MotionGroupID BiteAttackv2 = new MotionGroupID( new Guid( "4582b5d5-2f17-4670-9d39-360e97c5a07d" ), 0, 0 );
		
		/// <summary>
		/// キーフレーム;噛み付く-v2_ready
		/// </summary>
		public static readonly MotionGroupID BiteAttackv2Ready = new MotionGroupID( new Guid( "ce1133eb-ae6f-4ead-8ff5-85480f9404df" ), 0, 0 );
		
		/// <summary>
		/// ダメージ
		/// </summary>
		public static readonly MotionGroupID Damage = new MotionGroupID( new Guid( "dc99adad-e958-4624-961a-ed14df7b8725" ), 0, 0 );
		
		/// <summary>
		/// 死亡
		/// </summary>
		public static readonly MotionGroupID Dead = new MotionGroupID( new Guid( "f8ddf513-2e68-4a71-9c7d-7f6d89687b18" ), 0, 0 );
		
		/// <summary>
		/// loop_待機
		/// </summary>
		public static readonly MotionGroupID Idle = new MotionGroupID( new Guid( "4a39b15f-886f-416e-9631-d7031d537e1e" ), 0, 0 );
		
		/// <summary>
		/// 体当たり
		/// </summary>
		public static readonly MotionGroupID KnockAttack = new MotionGroupID( new Guid( "f2814060-b436-44ac-a6b4-955c20713922" ), 0, 0 );
		
		/// <summary>
		/// Holds all eleven fields in declaration order, including each Ready field next to its
		/// attack. Static initializers run top to bottom, so this array must stay below the fields.
		/// Placed earlier, it would hold their default values instead of the IDs.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Appear, 
			BiteAttackLongv1, 
			BiteAttackLongv1Ready, 
			BiteAttackv1, 
			BiteAttackv1Ready, 
			BiteAttackv2, 
			BiteAttackv2Ready, 
			Damage, 
			Dead, 
			Idle, 
			KnockAttack, 
		};
	}
}
