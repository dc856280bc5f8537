/*
 * Sends the checked left-arm and return-state notices to the player's IPlayerOrder in start, in
 * field order, and ends the action in that same call even when the player or its order interface
 * is missing.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm{
	[DisplayName("appFsm.PlayerCondition")]
	public class PlayerCondition : via.fsm.Action {
		[Description("左腕を切られた状態にする（ガードできない等）")]
		public bool LeftArmCut = false;

		[Description("左腕を切られた後の状態にする（ガードできない等）")]
		public bool LeftArmCutAfter = false;

		[Description("左腕の止血を終えた状態にする")]
		public bool LeftArmHemostasisEnd = false;

		[Description("デフォルトのアニメーションコントローラに戻った時の復帰ステイトの設定（仰向け）")]
		public bool RetStateSupineIdle = false;

		[Description( "デフォルトのアニメーションコントローラに戻った時の復帰ステイトの設定（うつ伏せ）" )]
		public bool RetStateCrawlIdle = false;


		public override void start( ActionArg arg ){
			
			GameObject playerObj = GameManager.getPlayer();
			if( playerObj != null ){
				IPlayerOrder setup = Util.getCharacterOrder<IPlayerOrder>( playerObj );
				if( setup != null ) {
					if( LeftArmCut ) {
						setup.notifyLArmCut();
                    }

					if( LeftArmCutAfter ) {
						setup.notifyLArmCutAfter();
					}

					if( LeftArmHemostasisEnd ) {
						setup.notifyLArmHemostasisEnd();
					}

					// Both return-state flags may be set together; setReserveSupine is then sent
					// first and setReserveProne after it.
					if( RetStateSupineIdle ) {
						setup.setReserveSupine();
					}

					if( RetStateCrawlIdle ) {
						setup.setReserveProne();
					}
				}
				
			}

			arg.notifyActionEnd();
		}
	}
}
