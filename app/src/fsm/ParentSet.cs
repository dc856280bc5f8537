/*
 * Attaches the FSM owner to the object chosen in ParentObjSet, or detaches it from its parent when
 * ParentObjSet yields no object, then ends the action within the same start call.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm{
	[DisplayName("appFsm.ParentSet")]
	public class ParentSet : via.fsm.Action {
		[DataMember]
		[Description("親オブジェクト(無指定なら親子付け解除)")]
		private ObjectSet ParentObjSet = new ObjectSet();

		public override void start(ActionArg arg){
			base.start( arg );

			GameObject owner = FsmUtil.getOwnerObject( arg );

			if( ParentObjSet.update() ){
				Util.connectParent( ParentObjSet.obj, owner, false );
			}
			else{
				Util.disconnectParent( owner );
			}

			arg.notifyActionEnd();
		}
	}
}
