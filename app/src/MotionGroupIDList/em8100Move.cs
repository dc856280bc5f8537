/*
 * Declares thirteen MotionGroupID values and lists every one of them in AllIDs. Each value is
 * built from its own literal Guid with integers 0 and 0 and is exposed as a static readonly field.
 * The static initializer sets them on first use of the class, and nothing reassigns them
 * afterwards. None is marked Obsolete, so every field here is also reachable through the array.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Move
	{
		/// <summary>
		/// Empty public constructor. All members are static, so an instance holds no state and the
		/// IDs do not depend on one being created.
		/// </summary>
		public em8100Move()
		{
		}
		
		/// <summary>
		/// 下降
		/// </summary>
		public static readonly MotionGroupID Descend = new MotionGroupID( new Guid( "42357a58-f7a8-4ed3-99ee-fbaa656109f8" ), 0, 0 );
		
		/// <summary>
		/// [掴み]移動後ろ左
		/// </summary>
		public static readonly MotionGroupID GrabBL = new MotionGroupID( new Guid( "d91ebd09-2493-4286-b3ac-1246e37167a8" ), 0, 0 );
		
		/// <summary>
		/// [掴み]移動後ろ右
		/// </summary>
		public static readonly MotionGroupID GrabBR = new MotionGroupID( new Guid( "78135f4f-5110-4111-bd5e-4c9ab6d6b5c8" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]移動上
		/// </summary>
		public static readonly MotionGroupID GrabClimb = new MotionGroupID( new Guid( "c54af3e7-c5e8-4ee8-8b62-e7cc77af29b1" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]移動下
		/// </summary>
		public static readonly MotionGroupID GrabDescend = new MotionGroupID( new Guid( "b08edbd9-dff3-4a83-8f88-dee4824f4d86" ), 0, 0 );
		
		/// <summary>
		/// [掴み]移動前
		/// </summary>
		public static readonly MotionGroupID GrabF = new MotionGroupID( new Guid( "5e5063d5-dd53-40c2-b89f-e758e11f0e5d" ), 0, 0 );
		
		/// <summary>
		/// [掴み]移動左
		/// </summary>
		public static readonly MotionGroupID GrabL = new MotionGroupID( new Guid( "52cd87c6-d663-4a47-aa49-36eae2b04dfb" ), 0, 0 );
		
		/// <summary>
		/// [掴み]移動右
		/// </summary>
		public static readonly MotionGroupID GrabR = new MotionGroupID( new Guid( "5e86a491-6628-4279-916e-a3777cc81eea" ), 0, 0 );
		
		/// <summary>
		/// [掴み]旋回左
		/// </summary>
		public static readonly MotionGroupID GrabTurnL = new MotionGroupID( new Guid( "796d3b7d-0511-4ea1-b6da-b43e76170d97" ), 0, 0 );
		
		/// <summary>
		/// [掴み]旋回右
		/// </summary>
		public static readonly MotionGroupID GrabTurnR = new MotionGroupID( new Guid( "120afcbe-77cc-4833-943f-446c48c916e0" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]歩き左
		/// </summary>
		public static readonly MotionGroupID WalkL = new MotionGroupID( new Guid( "e7a846ed-e3ea-46c8-9c5f-3063f9582689" ), 0, 0 );
		
		/// <summary>
		/// 歩き
		/// </summary>
		public static readonly MotionGroupID WalkNormal = new MotionGroupID( new Guid( "fb6fc3f6-deeb-4690-bf3a-709d8ecee544" ), 0, 0 );
		
		/// <summary>
		/// [掴み失敗]歩き右
		/// </summary>
		public static readonly MotionGroupID WalkR = new MotionGroupID( new Guid( "9554a095-1adb-4b32-a524-867c1ce0f94e" ), 0, 0 );
		
		/// <summary>
		/// Holds all 13 fields in declaration order. Static initializers run in textual order, so
		/// this array must stay below the fields. Moved above them, it would copy their default
		/// values instead of the IDs. A field added above is not seen by loops over this array
		/// until it is listed here too.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Descend, 
			GrabBL, 
			GrabBR, 
			GrabClimb, 
			GrabDescend, 
			GrabF, 
			GrabL, 
			GrabR, 
			GrabTurnL, 
			GrabTurnR, 
			WalkL, 
			WalkNormal, 
			WalkR, 
		};
	}
}
