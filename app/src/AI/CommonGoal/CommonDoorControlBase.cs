/*
 * Goals that make one door request against the door on the current route. doSetup fetches the
 * owner's DoorEventActionController, and precondition needs both that controller and a valid door.
 * activateOwn passes the door, the controller and MoveSpeed to doorControl and turns its result
 * into a success or fail event. processOwn then finishes on the first tick.
 */
namespace app.AI.CommonGoal
{
	public abstract class CommonDoorControlBase : Base
	{
		/**
		@brief ドア制御対象
		*/
		private DoorPush UseDoor = null;
		/**
		@brief 開閉速度
		*/
		private float MoveSpeed = 0;
		private DoorEventActionController DoorActionController = null;

		public CommonDoorControlBase( float speed = 50 )
		{
			MoveSpeed = speed;
		}

		protected override void doSetup()
		{
			base.doSetup();
			DoorActionController = Context.GameObject.getComponent<DoorEventActionController>();
		}

		public override bool precondition()
		{
			return ( DoorActionController != null && Context.navigation.currentUseDoorInfo.valid );
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			UseDoor = Context.navigation.currentUseDoorInfo.currentUseDoor;
			var result = doorControl( UseDoor, DoorActionController, MoveSpeed );
			if( result == true )
			{
				sendSuccessEvent();
			}
			else
			{
				sendFailEvent();	// 失敗した場合通知
			}
		}

		protected override bool processOwn()
		{
			// Tick毎の判定は無し
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}

		/**
		@brief 制御用関数
		*/
		protected virtual bool doorControl( DoorPush door, DoorEventActionController doorEventActionController, float speed )
		{
			// A subclass that does not override this always ends in the fail event.
			return false;
		}
	}
}
