/*
 * Declares a fixed set of MotionGroupID values and collects the current ones in AllIDs. Each value
 * is built once from its own literal Guid with both integers 0. The static initializer sets them
 * on first use of the class, and they never change afterwards. Appear carries the Obsolete
 * attribute, which makes any code naming it draw a compiler warning. It is also left out of
 * AllIDs, so code that walks the array sees only the idle and turn motions listed there.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Basic
	{
		/// <summary>
		/// Empty public constructor. Every member is static, so an instance holds no state and
		/// making one has no effect on the IDs.
		/// </summary>
		public em8100Basic()
		{
		}
		
		/// <summary>
		/// 待機L
		/// </summary>
		public static readonly MotionGroupID BaseIdleL = new MotionGroupID( new Guid( "410b6922-fe1d-4cd2-a09c-98c5997cdb33" ), 0, 0 );
		
		/// <summary>
		/// 待機R
		/// </summary>
		public static readonly MotionGroupID BaseIdleR = new MotionGroupID( new Guid( "f7200838-e360-49f0-b24b-854a5a59845b" ), 0, 0 );
		
		/// <summary>
		/// 空中待機
		/// </summary>
		public static readonly MotionGroupID Idle = new MotionGroupID( new Guid( "99be6147-65af-4a34-bead-2461536139ab" ), 0, 0 );
		
		/// <summary>
		/// [掴み]待機
		/// </summary>
		public static readonly MotionGroupID IdleGrab = new MotionGroupID( new Guid( "c6798f74-6379-4699-bcbf-87edf94c17c1" ), 0, 0 );
		
		/// <summary>
		/// 待機L
		/// </summary>
		public static readonly MotionGroupID IdleL = new MotionGroupID( new Guid( "ed95d89d-3019-4134-bb7c-82a3fdc664d1" ), 0, 0 );
		
		/// <summary>
		/// 待機R
		/// </summary>
		public static readonly MotionGroupID IdleR = new MotionGroupID( new Guid( "048354e3-03ff-4d1a-a509-d0c93e709460" ), 0, 0 );
		
		/// <summary>
		/// [落下中]待機
		/// </summary>
		public static readonly MotionGroupID IdleStand = new MotionGroupID( new Guid( "f3960484-8656-4d9d-acf7-630c4b8bfcf0" ), 0, 0 );
		
		/// <summary>
		/// [落下失敗]待機L
		/// </summary>
		public static readonly MotionGroupID IdleStandL = new MotionGroupID( new Guid( "6fce389b-f76b-4012-8cc2-559e0b25f1e2" ), 0, 0 );
		
		/// <summary>
		/// [落下失敗]待機R
		/// </summary>
		public static readonly MotionGroupID IdleStandR = new MotionGroupID( new Guid( "b8cb20c6-8348-4fe4-aebe-ec65dbefde8a" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回L
		/// </summary>
		public static readonly MotionGroupID StandTurnL = new MotionGroupID( new Guid( "8d22bbb1-70fe-40ef-95c7-ec03834a060b" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回LR45
		/// </summary>
		public static readonly MotionGroupID StandTurnLR45 = new MotionGroupID( new Guid( "65fe3529-1073-4158-b2ea-5e0075487a5e" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回LR90
		/// </summary>
		public static readonly MotionGroupID StandTurnLR90 = new MotionGroupID( new Guid( "fac59eab-28ad-4304-848e-a45eb12dab3c" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回R
		/// </summary>
		public static readonly MotionGroupID StandTurnR = new MotionGroupID( new Guid( "41aefa39-f357-46a4-a156-4fcd19390501" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回RL45
		/// </summary>
		public static readonly MotionGroupID StandTurnRL45 = new MotionGroupID( new Guid( "833d06ac-3493-4df9-9d48-98d53a54627c" ), 0, 0 );
		
		/// <summary>
		/// [落下中]旋回RL90
		/// </summary>
		public static readonly MotionGroupID StandTurnRL90 = new MotionGroupID( new Guid( "77a55173-6713-4c0a-bcc5-032ddf694ecf" ), 0, 0 );
		
		/// <summary>
		/// 旋回180
		/// </summary>
		public static readonly MotionGroupID Turn180 = new MotionGroupID( new Guid( "70fb56f4-aea1-4598-be54-0b5f801836da" ), 0, 0 );
		
		/// <summary>
		/// 旋回左
		/// </summary>
		public static readonly MotionGroupID TurnL = new MotionGroupID( new Guid( "2c773ded-0faa-4e50-840d-d54866caa397" ), 0, 0 );
		
		/// <summary>
		/// 旋回LL90
		/// </summary>
		public static readonly MotionGroupID TurnLL90 = new MotionGroupID( new Guid( "e5f6f2c8-7bd0-4d82-ba40-21aea4248bb4" ), 0, 0 );
		
		/// <summary>
		/// 旋回LR180
		/// </summary>
		public static readonly MotionGroupID TurnLR180 = new MotionGroupID( new Guid( "8d32a060-dffa-446c-9f4c-21b6a92fb3f9" ), 0, 0 );
		
		/// <summary>
		/// 旋回LR90
		/// </summary>
		public static readonly MotionGroupID TurnLR90 = new MotionGroupID( new Guid( "b4674c0e-76f7-4684-8af2-bf00f24d6202" ), 0, 0 );
		
		/// <summary>
		/// 旋回右
		/// </summary>
		public static readonly MotionGroupID TurnR = new MotionGroupID( new Guid( "481bcd59-62bd-4c9a-b979-633e8385e1a2" ), 0, 0 );
		
		/// <summary>
		/// 旋回RL180
		/// </summary>
		public static readonly MotionGroupID TurnRL180 = new MotionGroupID( new Guid( "8771c6f4-2c96-447d-9ba6-5d2c6dae6f24" ), 0, 0 );
		
		/// <summary>
		/// 旋回RL90
		/// </summary>
		public static readonly MotionGroupID TurnRL90 = new MotionGroupID( new Guid( "7e7915a9-c549-41ae-b117-1aee4940cf93" ), 0, 0 );
		
		/// <summary>
		/// 旋回RR90
		/// </summary>
		public static readonly MotionGroupID TurnRR90 = new MotionGroupID( new Guid( "71122fd5-abf6-4426-bd65-2b4e5b7f837f" ), 0, 0 );
		
		/// <summary>
		/// [落下]登場
		/// </summary>
		[Obsolete( "It will be removed on and after 2015/12/10"  )]
		public static readonly MotionGroupID Appear = new MotionGroupID( new Guid( "4b2feb3c-ecc7-42ec-828c-741c50828c79" ), 0, 0 );
		
		/// <summary>
		/// Lists the 24 current IDs in declaration order. Appear, the one Obsolete field, is not
		/// included. The array is built by a static initializer that runs after the field
		/// initializers above it, because C# runs them in textual order. That is why it must stay
		/// last: placed earlier, its slots would hold the fields' default values instead of the
		/// IDs. For example, it holds both BaseIdleL and IdleL as separate entries, since they are
		/// separate fields with different Guids.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			BaseIdleL, 
			BaseIdleR, 
			Idle, 
			IdleGrab, 
			IdleL, 
			IdleR, 
			IdleStand, 
			IdleStandL, 
			IdleStandR, 
			StandTurnL, 
			StandTurnLR45, 
			StandTurnLR90, 
			StandTurnR, 
			StandTurnRL45, 
			StandTurnRL90, 
			Turn180, 
			TurnL, 
			TurnLL90, 
			TurnLR180, 
			TurnLR90, 
			TurnR, 
			TurnRL180, 
			TurnRL90, 
			TurnRR90, 
		};
	}
}
