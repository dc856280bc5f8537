/*
 * Fires a Wwise container trigger on a target object. Unless NoWaitActionEnd is set, the action
 * keeps running until the trigger's completion callback clears IsPlaying. Playing records that a
 * trigger was sent, so update reacts to the callback once and then clears it.
 */
using via;
using via.attribute;
using via.fsm;
using via.wwise;

namespace app.fsm;

[DisplayName("Wwise.StartPlayContainer")]
public class StartPlayContainer : Action {
	[DataMember]
	private ObjectID TargetID = new ObjectID();

	[DataMember]
	private ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();


	public GameObjectRef Target;
	public string TriggerId;

	[Hide]
	[IgnoreDataMemberAttribute]
	public bool IsPlaying = false;
	public bool NoWaitActionEnd;

	bool Playing;

	public override void start(ActionArg arg) {
		IsPlaying = false;

		var targetObj = Target.Target;
		// The reference's target is the starting value handed by ref to getCharacter together with
		// TargetID and TargetContainer.
		GameManager.getCharacter(TargetID, TargetContainer, ref targetObj);

		if (targetObj == null || TriggerId == null) {
			return;
		}

		var comp = targetObj.getComponent<WwiseContainerApp>();
		if (comp == null) {
			return;
		}

		IsPlaying = true;
		Playing = true;

		comp.trigger(TriggerId, (RequestInfo ri) => {
			IsPlaying = false;
		});

		if (NoWaitActionEnd == true) {
			arg.notifyActionEnd();
		}
	}

	public override void update(ActionArg arg) {
		if (IsPlaying == false && Playing == true) {

			if (NoWaitActionEnd == false) {
				arg.notifyActionEnd();
			}
			Playing = false;
		}
	}
}
