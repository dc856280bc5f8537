using via;
using app.AI;

namespace app.AI.CommonGoal
{
	/**
	@brief ドアを開ける(任意指定)
	*/
	public class CommonDoorOpen : CommonDoorControlBase
	{
		public CommonDoorOpen( float speed = 50 )
			: base( speed )
		{ }

		//--------------------------------
		// peculiar methods
		//--------------------------------
		protected override bool doorControl( DoorPush door, DoorEventActionController doorEventActionController, float speed )
		{
			// 開き方決定
			var side = selectOpenSide( door );

			// ★ドアを開く
			// The request's own result decides whether the goal succeeds or fails.
			return doorEventActionController.requestDoorOpen( door, side, speed );
		}

		/**
		@brief 開く方向の決定
		@dir  ドア
		@ret  開く方向
		*/
		protected virtual DoorPush.OpenSide selectOpenSide( DoorPush door )
		{
			var side = DoorPush.OpenSide.Back;// 奥
			if( MathEx.isFrontDeg( door.GameObject.Transform, Context.GameObject.Transform.Position, 180 ) )
			{
				// 「手前」ならドアの反対に開く
				side = DoorPush.OpenSide.Front;
			}
			return side;
		}
	}
}
