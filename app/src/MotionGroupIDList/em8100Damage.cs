/*
 * Declares a fixed set of MotionGroupID values and gathers the current ones into AllIDs. Each
 * value is built once from a literal Guid with both integers 0 and is exposed as a static readonly
 * field. Ten fields carry the Obsolete attribute, so code that names them draws a compiler
 * warning, and none of them is in AllIDs. Two of those reuse the exact arguments of current
 * fields: Drop is built like LDrop, and LastDrop like LDropLast. Code still naming either obsolete
 * field therefore gets the same Guid and integers as its current counterpart.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em8100Damage
	{
		/// <summary>
		/// Empty public constructor. All members are static, so an instance holds no state, and the
		/// IDs are filled by the type initializer regardless of whether one is created.
		/// </summary>
		public em8100Damage()
		{
		}
		
		/// <summary>
		/// 後ろ
		/// </summary>
		public static readonly MotionGroupID LBack = new MotionGroupID( new Guid( "aee90b35-711c-498f-9237-e1be7afc5c36" ), 0, 0 );
		
		/// <summary>
		/// 後ろL
		/// </summary>
		public static readonly MotionGroupID LBackL = new MotionGroupID( new Guid( "25b57837-cdfa-4cbd-bc41-583bcfceba56" ), 0, 0 );
		
		/// <summary>
		/// 後ろR
		/// </summary>
		public static readonly MotionGroupID LBackR = new MotionGroupID( new Guid( "9133c2c2-e148-4988-8c2f-63af66f3b07f" ), 0, 0 );
		
		/// <summary>
		/// [落下]
		/// </summary>
		public static readonly MotionGroupID LDrop = new MotionGroupID( new Guid( "2981786f-5564-436c-a2b4-46d54145e0f8" ), 0, 0 );
		
		/// <summary>
		/// [落下中]ダメージ下
		/// </summary>
		public static readonly MotionGroupID LDropDown = new MotionGroupID( new Guid( "6ac27f7c-15c9-4297-b14d-206b98adc918" ), 0, 0 );
		
		/// <summary>
		/// [落下中]左
		/// </summary>
		public static readonly MotionGroupID LDropL = new MotionGroupID( new Guid( "d499506f-febf-480a-b523-0291caabca3c" ), 0, 0 );
		
		/// <summary>
		/// 最後の落下
		/// </summary>
		public static readonly MotionGroupID LDropLast = new MotionGroupID( new Guid( "70157cae-77d3-441c-a6cd-652367a33d8f" ), 0, 0 );
		
		/// <summary>
		/// [落下中]右
		/// </summary>
		public static readonly MotionGroupID LDropR = new MotionGroupID( new Guid( "4239ba4e-abe5-4ac4-8520-db7b536b8870" ), 0, 0 );
		
		/// <summary>
		/// 正面
		/// </summary>
		public static readonly MotionGroupID LFront = new MotionGroupID( new Guid( "d8867eac-9d0f-4bf6-8bb2-667c236afc1d" ), 0, 0 );
		
		/// <summary>
		/// 正面L
		/// </summary>
		public static readonly MotionGroupID LFrontL = new MotionGroupID( new Guid( "b94c6ec7-af99-4bd3-ba5a-27634649a4d2" ), 0, 0 );
		
		/// <summary>
		/// 正面R
		/// </summary>
		public static readonly MotionGroupID LFrontR = new MotionGroupID( new Guid( "50727ed9-08f3-4b10-a738-4a944c04fc27" ), 0, 0 );
		
		/// <summary>
		/// [掴み]ダメージ
		/// </summary>
		public static readonly MotionGroupID LGrab = new MotionGroupID( new Guid( "6bc17676-b1d9-44ee-8aef-328c938f4b7f" ), 0, 0 );
		
		/// <summary>
		/// 左
		/// </summary>
		public static readonly MotionGroupID LLeft = new MotionGroupID( new Guid( "ba073b7d-9d24-4232-826a-e943072bb793" ), 0, 0 );
		
		/// <summary>
		/// 左L
		/// </summary>
		public static readonly MotionGroupID LLeftL = new MotionGroupID( new Guid( "bc6b903f-fa56-4e21-99cc-51a536f383c9" ), 0, 0 );
		
		/// <summary>
		/// 左R
		/// </summary>
		public static readonly MotionGroupID LLeftR = new MotionGroupID( new Guid( "da753d8c-4d6f-4146-a824-8514f4d84fbb" ), 0, 0 );
		
		/// <summary>
		/// 右
		/// </summary>
		public static readonly MotionGroupID LRight = new MotionGroupID( new Guid( "22dacd63-e31f-437f-a324-84ceba658dbc" ), 0, 0 );
		
		/// <summary>
		/// 右L
		/// </summary>
		public static readonly MotionGroupID LRightL = new MotionGroupID( new Guid( "cc1c5a27-7774-4458-97ef-365003036ed2" ), 0, 0 );
		
		/// <summary>
		/// 右R
		/// </summary>
		public static readonly MotionGroupID LRightR = new MotionGroupID( new Guid( "89bc6375-6ce4-4115-8d49-de955544cfac" ), 0, 0 );
		
		/// <summary>
		/// [削除]胸にビーム
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID Breast = new MotionGroupID( new Guid( "94f140e5-c131-44ec-ad67-c5f25528293a" ), 0, 0 );
		
		/// <summary>
		/// [削除][掴み]ビーム
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID BreastGrab = new MotionGroupID( new Guid( "1b1d7e74-937b-4be6-ad5a-8d75d52b32ae" ), 0, 0 );
		
		/// <summary>
		/// [削除]背中にビーム
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID Spine = new MotionGroupID( new Guid( "040960cd-4ee5-47bf-b8af-a6e32d76a289" ), 0, 0 );
		
		/// <summary>
		/// [削除]背中にビーム[掴み中]
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID SpineGrab = new MotionGroupID( new Guid( "68971e30-a747-4c45-809b-a1e5f186abf8" ), 0, 0 );
		
		/// <summary>
		/// [削除]尻尾にビーム
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID Tail = new MotionGroupID( new Guid( "66daa518-bdc5-4417-b02c-fa9145da8464" ), 0, 0 );
		
		/// <summary>
		/// [削除]尻尾にビーム[掴み中]
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID TailGrab = new MotionGroupID( new Guid( "d81e4354-083b-4a25-a11c-7f9aff79ce18" ), 0, 0 );
		
		/// <summary>
		/// [削除]落とす
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID Drop = new MotionGroupID( new Guid( "2981786f-5564-436c-a2b4-46d54145e0f8" ), 0, 0 );
		
		/// <summary>
		/// [削除]最後の落とす
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID LastDrop = new MotionGroupID( new Guid( "70157cae-77d3-441c-a6cd-652367a33d8f" ), 0, 0 );
		
		/// <summary>
		/// [削除]下移動中ダメージL
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID DownL = new MotionGroupID( new Guid( "28f92aaa-6821-42cc-815e-3b8378916aab" ), 0, 0 );
		
		/// <summary>
		/// [削除]下移動中ダメージR
		/// </summary>
		[Obsolete( "It will be removed on and after 2016/01/19"  )]
		public static readonly MotionGroupID DownR = new MotionGroupID( new Guid( "a94439da-ac8e-4a6c-b678-47503d948a32" ), 0, 0 );
		
		/// <summary>
		/// Lists the 18 current IDs in declaration order and leaves out all ten Obsolete fields.
		/// Because Drop and LastDrop are excluded, each Guid appears once in the array even though
		/// two Guids are used by two fields each. The array's initializer reads the fields declared
		/// above it. C# runs static initializers in textual order, so moving this array above them
		/// would fill it with their default values instead of the IDs. A new damage field must also
		/// be added here to be seen by code that walks the array.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			LBack, 
			LBackL, 
			LBackR, 
			LDrop, 
			LDropDown, 
			LDropL, 
			LDropLast, 
			LDropR, 
			LFront, 
			LFrontL, 
			LFrontR, 
			LGrab, 
			LLeft, 
			LLeftL, 
			LLeftR, 
			LRight, 
			LRightL, 
			LRightR, 
		};
	}
}
