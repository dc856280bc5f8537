using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em5540
	{
		/// <summary>
		/// All members are static, so an instance carries no state of its own.
		/// </summary>
		public em5540()
		{
		}
		
		/// <summary>
		/// body：攻撃
		/// </summary>
		public static readonly MotionGroupID Attack = new MotionGroupID( new Guid( "a08c8d9e-545a-47aa-98b4-37e51ad239e5" ), 0, 0 );
		
		/// <summary>
		/// body：複合ダメージ
		/// </summary>
		public static readonly MotionGroupID Damage = new MotionGroupID( new Guid( "03030316-6104-4faf-bd48-d9ae48402086" ), 0, 0 );
		
		/// <summary>
		/// body：loop_ idle
		/// </summary>
		public static readonly MotionGroupID Idle = new MotionGroupID( new Guid( "acf861f8-30c4-44fd-bc0c-6f3238246db8" ), 0, 0 );
		
		/// <summary>
		/// body：loop_raven
		/// </summary>
		public static readonly MotionGroupID Spread = new MotionGroupID( new Guid( "cf3b1bbb-7eee-4e26-9058-2a5f28581eac" ), 0, 0 );
		
		/// <summary>
		/// Static field initializers run in textual order, so this array must stay below the four
		/// fields it lists. Each entry has its own GUID, and all indexes are 0,0.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Attack, 
			Damage, 
			Idle, 
			Spread, 
		};
	}
}
