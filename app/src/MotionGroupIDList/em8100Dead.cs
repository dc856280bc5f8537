/*
 * Declares four MotionGroupID values, each with its own Guid and integers 0 and 0, and lists all
 * of them in AllIDs.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Dead
	{
		/// <summary>
		/// Empty constructor. All members are static, so an instance holds no state.
		/// </summary>
		public em8100Dead()
		{
		}
		
		/// <summary>
		/// 死亡
		/// </summary>
		public static readonly MotionGroupID Dead = new MotionGroupID( new Guid( "599a1eb0-5a1e-4ca4-84fb-4c91c425d0db" ), 0, 0 );
		
		/// <summary>
		/// [ビーム移動中]死亡
		/// </summary>
		public static readonly MotionGroupID DeadBeam = new MotionGroupID( new Guid( "ac278a89-d8bf-4748-9a63-9bcfa5146f07" ), 0, 0 );
		
		/// <summary>
		/// [掴み中]死亡
		/// </summary>
		public static readonly MotionGroupID DeadGrab = new MotionGroupID( new Guid( "f7854714-3b7c-4278-9811-72d794a6facb" ), 0, 0 );
		
		/// <summary>
		/// [着地中]死亡
		/// </summary>
		public static readonly MotionGroupID DeadStand = new MotionGroupID( new Guid( "3df61179-7470-4cc7-94e4-169224a945e3" ), 0, 0 );
		
		/// <summary>
		/// All four fields, in declaration order. It must stay below them, because static
		/// initializers run top to bottom.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Dead, 
			DeadBeam, 
			DeadGrab, 
			DeadStand, 
		};
	}
}
