/*
 * Asks GameManager for a player change of ChangeType in start, then ends the action on the first
 * update in which GameManager reports the change finished.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm{
	[DisplayName("appFsm.PlayerChange")]
	public class PlayerChange : via.fsm.Action {
		public GameManager.PlayerChangeType ChangeType;

		public override void start( ActionArg arg ) {
			GameManager.Instance.playerChangeRequest( ChangeType );
		}

		public override void update( ActionArg arg ) {

			// ActionEndが来たら、Updateを呼ばないので、
			// ここには来ないと思うがとりあえず。
			if ( arg.DoneAction ) { return; }

			if( GameManager.Instance.isPlayerChangeFinish() ) {
				arg.notifyActionEnd();
			}
		}
	}
}
