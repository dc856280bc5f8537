/*
 * Declares MotionGroupID values, each built from a literal Guid with integers 0 and 0, and gathers
 * the current ones into AllIDs. Battle4Appear is marked Obsolete and uses exactly the same
 * arguments as Appear. Code that still names it therefore gets Appear's Guid, along with a
 * compiler warning.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8500
	{
		/// <summary>
		/// Empty constructor. All members are static, so an instance holds no state.
		/// </summary>
		public em8500()
		{
		}
		
		/// <summary>
		/// 登場
		/// </summary>
		public static readonly MotionGroupID Appear = new MotionGroupID( new Guid( "bfbef77c-a6e8-497c-9f11-c0c15b3ad7ad" ), 0, 0 );
		
		/// <summary>
		/// 噛み付き
		/// </summary>
		public static readonly MotionGroupID Battle1BiteAttack = new MotionGroupID( new Guid( "3f3b57dd-308c-4ebf-87c0-e11dd350f249" ), 0, 0 );
		
		/// <summary>
		/// ダメージ
		/// </summary>
		public static readonly MotionGroupID Battle1Damage = new MotionGroupID( new Guid( "72e5059c-e5cd-4af9-8bc6-61b1b64b6fb0" ), 0, 0 );
		
		/// <summary>
		/// 移動
		/// </summary>
		public static readonly MotionGroupID Battle1Move = new MotionGroupID( new Guid( "4391529c-7b07-4e3a-955e-d20cd03f380e" ), 0, 0 );
		
		/// <summary>
		/// 噛み付き
		/// </summary>
		public static readonly MotionGroupID BiteAttack = new MotionGroupID( new Guid( "511ff471-1b6a-480e-a2ea-c08e7d837998" ), 0, 0 );
		
		/// <summary>
		/// ダメージ
		/// </summary>
		public static readonly MotionGroupID Damage = new MotionGroupID( new Guid( "b62377e6-adbf-4cde-9891-f229e02a53d3" ), 0, 0 );
		
		/// <summary>
		/// 死亡
		/// </summary>
		public static readonly MotionGroupID Dead = new MotionGroupID( new Guid( "8560b55c-8b99-44ed-8868-10da77292612" ), 0, 0 );
		
		/// <summary>
		/// 待機
		/// </summary>
		public static readonly MotionGroupID Idle = new MotionGroupID( new Guid( "3acbeae9-8a4f-4952-96ce-ee866e230cd1" ), 0, 0 );
		
		/// <summary>
		/// 移動
		/// </summary>
		public static readonly MotionGroupID Move = new MotionGroupID( new Guid( "0df47c03-e741-4bce-9d18-e032f6ecb99d" ), 0, 0 );
		
		/// <summary>
		/// 登場
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/02/10"  )]
		public static readonly MotionGroupID Battle4Appear = new MotionGroupID( new Guid( "bfbef77c-a6e8-497c-9f11-c0c15b3ad7ad" ), 0, 0 );
		
		/// <summary>
		/// Lists the nine current IDs in declaration order and leaves out Battle4Appear. Appear's
		/// Guid therefore appears only once here. The array must stay below the fields it reads,
		/// because static initializers run top to bottom.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Appear, 
			Battle1BiteAttack, 
			Battle1Damage, 
			Battle1Move, 
			BiteAttack, 
			Damage, 
			Dead, 
			Idle, 
			Move, 
		};
	}
}
