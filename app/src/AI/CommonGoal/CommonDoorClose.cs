using via;
using app.AI;

namespace app.AI.CommonGoal
{
	/**
	@brief ドアを閉める
	*/
	public class CommonDoorClose: CommonDoorControlBase
	{
		public CommonDoorClose( float speed = 50 )
			: base( speed )
		{ }

		//--------------------------------
		// peculiar methods
		//--------------------------------
		protected override bool doorControl( DoorPush door, DoorEventActionController doorEventActionController, float speed )
		{
			// ドアを閉じる
			// No side is chosen for closing. Only the speed is passed on.
			return doorEventActionController.requestDoorClose( door, speed );
		}
	}
}
