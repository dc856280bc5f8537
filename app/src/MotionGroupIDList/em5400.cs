/*
 * Defines a fixed table of MotionGroupID values and gathers them into the AllIDs array. Each value
 * is built once from a literal Guid and two integers and is exposed as a public static readonly
 * field. The type initializer sets them the first time the class is used, and after that callers
 * only read the fields directly or walk AllIDs. Most fields have their own Guid with 0 and 0. The
 * four MoveStrafe fields share one Guid, and the two Turn fields share another, so within each
 * group the fields differ only in the integer pair.
 */
using System;

namespace app.MotionGroupIDList
{
	/**
	 * Assign each motion unique ID.
	 */
	public class em5400
	{
		/// <summary>
		/// Empty public constructor. Every member of the class is static, so an instance holds no
		/// state. Creating one neither sets nor changes any ID. The type initializer fills the
		/// fields on first access to the class whether or not an instance is ever made, so code
		/// reaches them as em5400.Appear and the like without constructing anything.
		/// </summary>
		public em5400()
		{
		}
		
		/// <summary>
		/// 登場
		/// </summary>
		public static readonly MotionGroupID Appear = new MotionGroupID( new Guid( "a7007fad-deb4-4654-9276-b815ae491cc0" ), 0, 0 );
		
		/// <summary>
		/// 攻撃
		/// </summary>
		public static readonly MotionGroupID Attack = new MotionGroupID( new Guid( "777c132c-cc2f-49d3-a7b8-717430dc1ce9" ), 0, 0 );
		
		/// <summary>
		/// 後ろ攻撃
		/// </summary>
		public static readonly MotionGroupID AttackRear = new MotionGroupID( new Guid( "a9144fa6-00c2-4852-9759-b0149f13df67" ), 0, 0 );
		
		/// <summary>
		/// 後ろ攻撃（地面）
		/// </summary>
		public static readonly MotionGroupID AttackRearGround = new MotionGroupID( new Guid( "f229e44d-3ab2-4835-8e98-b1aef0487d1f" ), 0, 0 );
		
		/// <summary>
		/// 攻撃（打撃）
		/// </summary>
		public static readonly MotionGroupID AttackStrike = new MotionGroupID( new Guid( "827e6bbf-a96f-482d-b08b-db8eddb8216b" ), 0, 0 );
		
		/// <summary>
		/// ダメージ（地面直立Ｌ）
		/// </summary>
		public static readonly MotionGroupID DamageLGround = new MotionGroupID( new Guid( "5dbe2726-b274-4cf0-baac-307b0eccf641" ), 0, 0 );
		
		/// <summary>
		/// ダメージ（飛び・直進）
		/// </summary>
		public static readonly MotionGroupID DamageSFly = new MotionGroupID( new Guid( "14e36c59-e115-4963-a2a3-2db8b5c3fa02"), 0, 0  );
		
		/// <summary>
		/// ダメージ（飛び・左）
		/// </summary>
		public static readonly MotionGroupID DamageSFlyL = new MotionGroupID( new Guid( "e5fa7d6f-877e-4a7a-9cc2-05a126ee1380" ), 0, 0 );
		
		/// <summary>
		/// ダメージ（飛び・直進）
		/// </summary>
		public static readonly MotionGroupID DamageSFlyR = new MotionGroupID( new Guid( "f6d23457-65ef-4e36-903c-66de09a4ed31"), 0, 0  );
		
		/// <summary>
		/// ダメージ（地面直進）
		/// </summary>
		public static readonly MotionGroupID DamageSGround = new MotionGroupID( new Guid( "55f48dc3-2663-4a1d-a059-c47848b51e44" ), 0, 0 );
		
		/// <summary>
		/// 死亡（霧散）
		/// </summary>
		public static readonly MotionGroupID DisperseDead = new MotionGroupID( new Guid( "a45f265d-6237-44a1-808c-7108632a5acd" ), 0, 0 );
		
		/// <summary>
		/// 死亡（落下）
		/// </summary>
		public static readonly MotionGroupID FallDead = new MotionGroupID( new Guid( "674b20a6-7e71-4b98-b93f-fe770373ec79" ), 0, 0 );
		
		/// <summary>
		/// 飛びアイドル
		/// </summary>
		public static readonly MotionGroupID FlyIdle = new MotionGroupID( new Guid( "f8ae3eac-97f1-4a1f-afa3-dc353b8975f7" ), 0, 0 );
		
		/// <summary>
		/// 飛急降下
		/// </summary>
		public static readonly MotionGroupID FlyToGround = new MotionGroupID( new Guid( "883413e2-7c55-4a44-926a-b8a9cb113c5a" ), 0, 0 );
		
		/// <summary>
		/// 生成
		/// </summary>
		public static readonly MotionGroupID Generate = new MotionGroupID( new Guid( "26c9f3d8-d670-4f9d-b3a3-7fc0649cc9ae" ), 0, 0 );
		
		/// <summary>
		/// 生成（大型）
		/// </summary>
		public static readonly MotionGroupID GenerateL = new MotionGroupID( new Guid( "0f6b8f73-b87f-4a3c-9255-6e21491567f6" ), 0, 0 );
		
		/// <summary>
		/// 生成（中型）
		/// </summary>
		public static readonly MotionGroupID GenerateM = new MotionGroupID( new Guid( "f15c93ba-09b7-4c84-94bb-ac36eb30f839" ), 0, 0 );
		
		/// <summary>
		/// 生成（小型）
		/// </summary>
		public static readonly MotionGroupID GenerateS = new MotionGroupID( new Guid( "e3a177da-0b9c-457a-9bbd-517d34dc9fc1" ), 0, 0 );
		
		/// <summary>
		/// 掴みから地上
		/// </summary>
		public static readonly MotionGroupID GrappleToAttack = new MotionGroupID( new Guid( "21575202-cc7f-4896-af5a-9f4fb8738f27" ), 0, 0 );
		
		/// <summary>
		/// 地上死亡
		/// </summary>
		public static readonly MotionGroupID GroundDead = new MotionGroupID( new Guid( "d30841a3-02dd-4201-ba6f-70adeb982440" ), 0, 0 );
		
		/// <summary>
		/// 地上アイドル
		/// </summary>
		public static readonly MotionGroupID GroundIdle = new MotionGroupID( new Guid( "df871da8-c56b-4ce5-9147-9d4bdb61a5e1" ), 0, 0 );
		
		/// <summary>
		/// 地上アイドル（ver1.0用）
		/// </summary>
		public static readonly MotionGroupID GroundIdleVer1 = new MotionGroupID( new Guid( "0b15c134-f414-4be8-afe5-26fd7f285b86" ), 0, 0 );
		
		/// <summary>
		/// 飛び離陸
		/// </summary>
		public static readonly MotionGroupID GroundToFly = new MotionGroupID( new Guid( "3783d2df-505a-42ae-b001-7c128b0b2528" ), 0, 0 );
		
		/// <summary>
		/// loop_地面威嚇
		/// </summary>
		public static readonly MotionGroupID MenaceGround = new MotionGroupID( new Guid( "8b054595-e0d5-4fe4-9518-054442824b41" ), 0, 0 );
		
		/// <summary>
		/// loop_威嚇ホバー
		/// </summary>
		public static readonly MotionGroupID MenaceHovering = new MotionGroupID( new Guid( "96bdb261-55c7-4110-80ff-b414dacbd24f" ), 0, 0 );
		
		/// <summary>
		/// 移動
		/// </summary>
		public static readonly MotionGroupID Move = new MotionGroupID( new Guid( "1803886f-e698-41a4-a879-5b6be365830d" ), 0, 0 );
		
		/// <summary>
		/// 地上移動
		/// </summary>
		public static readonly MotionGroupID MoveGround = new MotionGroupID( new Guid( "5245e799-cd7a-4b0c-86f2-c41a216c9c7f" ), 0, 0 );
		
		/// <summary>
		/// 地上移動（ver1.0用）
		/// </summary>
		public static readonly MotionGroupID MoveGroundVer1 = new MotionGroupID( new Guid( "28a75cd7-d856-4385-8b2e-db9173fd6c98" ), 0, 0 );
		
		/// <summary>
		/// 移動ホバー
		/// </summary>
		public static readonly MotionGroupID MoveHovering = new MotionGroupID( new Guid( "9cda369a-a187-4b51-bddc-1a3804bbabd0" ), 0, 0 );
		
		/// <summary>
		/// 移動ストレイフ左後ろ
		/// </summary>
		public static readonly MotionGroupID MoveStrafe_LeftBack = new MotionGroupID( new Guid( "2df7ac27-82a1-46f4-a49d-873a41591b14" ), 2, 1 );
		
		/// <summary>
		/// 移動ストレイフ左前
		/// </summary>
		public static readonly MotionGroupID MoveStrafe_LeftFront = new MotionGroupID( new Guid( "2df7ac27-82a1-46f4-a49d-873a41591b14" ), 0, 0 );
		
		/// <summary>
		/// 移動ストレイフ右後ろ
		/// </summary>
		public static readonly MotionGroupID MoveStrafe_RightBack = new MotionGroupID( new Guid( "2df7ac27-82a1-46f4-a49d-873a41591b14" ), 3, 1 );
		
		/// <summary>
		/// 移動ストレイフ右前
		/// </summary>
		public static readonly MotionGroupID MoveStrafe_RightFront = new MotionGroupID( new Guid( "2df7ac27-82a1-46f4-a49d-873a41591b14" ), 1, 0 );
		
		/// <summary>
		/// 旋回左
		/// </summary>
		public static readonly MotionGroupID Turn_Left = new MotionGroupID( new Guid( "a53d2a75-4127-4ea1-b02c-4aaa2de2de5c" ), 0, 0 );
		
		/// <summary>
		/// 旋回右
		/// </summary>
		public static readonly MotionGroupID Turn_Right = new MotionGroupID( new Guid( "a53d2a75-4127-4ea1-b02c-4aaa2de2de5c" ), 1, 0 );
		
		/// <summary>
		/// Holds all 35 IDs declared above, in declaration order, so code that must handle every
		/// motion of this class can loop here instead of naming each field. C# runs static
		/// initializers top to bottom, so this array must stay below the fields it lists. If it
		/// were moved above them, it would copy their default values instead of the IDs. Shared
		/// Guids still take separate slots: MoveStrafe_LeftFront (0, 0) and MoveStrafe_RightFront
		/// (1, 0) are two entries. A new field appears here only if it is also added to this list.
		/// </summary>
		public static readonly MotionGroupID[] AllIDs =
		{
			Appear, 
			Attack, 
			AttackRear, 
			AttackRearGround, 
			AttackStrike, 
			DamageLGround, 
			DamageSFly, 
			DamageSFlyL, 
			DamageSFlyR, 
			DamageSGround, 
			DisperseDead, 
			FallDead, 
			FlyIdle, 
			FlyToGround, 
			Generate, 
			GenerateL, 
			GenerateM, 
			GenerateS, 
			GrappleToAttack, 
			GroundDead, 
			GroundIdle, 
			GroundIdleVer1, 
			GroundToFly, 
			MenaceGround, 
			MenaceHovering, 
			Move, 
			MoveGround, 
			MoveGroundVer1, 
			MoveHovering, 
			MoveStrafe_LeftBack, 
			MoveStrafe_LeftFront, 
			MoveStrafe_RightBack, 
			MoveStrafe_RightFront, 
			Turn_Left, 
			Turn_Right, 
		};
	}
}
