using via;
using via.attribute;
using via.fsm;

namespace app.fsm;
/// <summary>
/// 音を止める
/// </summary>
[DisplayName("Wwise.StopPlaySoundObject")]
public class StopPlaySoundObject : Action {
	[DataMember]
	private ObjectID TargetID = new ObjectID();

	[DataMember]
	private ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();

	/// <summary>
	/// ターゲットのゲームオブジェクト
	/// </summary>
	public GameObjectRef Target;

	/// <summary>
	/// The end is notified only when the sound component is found and stopped.
	/// </summary>
	public override void start(ActionArg arg) {
		var obj = Target.Target;
		GameManager.getCharacter(TargetID, TargetContainer, ref obj);

		if (obj == null) {
			return;
		}

		var comp = obj.getComponent<WwiseSoundObjectApp>();
		if (comp == null) {
			return;
		}

		comp.stopPlay();
		arg.notifyActionEnd();
	}
}
