/*
 * Starts the timeline on the referenced object's E3MainDemo component when the action begins, then
 * ends the action on its first update.
 */
using via;
using via.attribute;
using via.fsm;
using via.render.layer;

using app;

using AppE3.morpheus;

namespace AppE3 {
	// via.fsm.Actionを継承する事でFSM内のモジュールとして扱われます
    [DisplayName("E3FsmAction.E3StartTimelineAction")]
    public class E3StartTimelineAction : Action {

		[DataMember]
		private GameObjectRef mainDemoObject;
		
        // Actionが起動された際に呼ばれます
		public override void start(ActionArg arg) {
			// A missing object or component starts nothing, but the action still ends on the next
			// update.
			if(mainDemoObject.Target != null) {
				E3MainDemo mainDemo = mainDemoObject.Target.getComponent<E3MainDemo>();
				if(mainDemo != null) {
					mainDemo.startTimeline();
				}
			}
        }

		// ゲーム進行に合わせて毎フレーム呼ばれます
		public override void update(ActionArg arg) {
			arg.notifyActionEnd();		// Actionの終了をFSMへ通知
        }

		// Actionが終了した際に呼ばれます
		public override void end(ActionArg arg) {
		}
    }
}
