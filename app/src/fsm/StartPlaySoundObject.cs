/*
 * Starts playback on the target's WwiseSoundObjectApp. By default the action waits for the
 * completion callback to clear IsPlaying before it ends; with NoWaitActionEnd it ends right after
 * playback starts. Playing marks that playback was started, so update handles the finished sound
 * once and then clears it. A missing target or component returns before anything plays.
 */
using via;
using via.attribute;
using via.fsm;
using via.wwise;

namespace app.fsm;
/// <summary>
/// 音を鳴らす
/// </summary>
[DisplayName("Wwise.StartPlaySoundObject")]
public class StartPlaySoundObject : Action {
	[DataMember]
	private ObjectID TargetID = new ObjectID();

	[DataMember]
	private ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();


	/// <summary>
	/// ターゲットのゲームオブジェクト
	/// </summary>
	public GameObjectRef Target;

	/// <summary>
	/// 再生中かどうか
	/// </summary>
	[IgnoreDataMemberAttribute]
	[Hide]
	public bool IsPlaying = false;

	/// <summary>
	/// 終わったのを確認しないかどうか
	/// </summary>
	public bool NoWaitActionEnd;

	bool Playing;

	public override void start(ActionArg arg) {
		IsPlaying = false;

		var targetObj = Target.Target;
		GameManager.getCharacter(TargetID, TargetContainer, ref targetObj);

		if (targetObj == null) {
			return;
		}

		var comp = targetObj.getComponent<WwiseSoundObjectApp>();
		if (comp == null) {
			return;
		}
		IsPlaying = true;
		Playing = true;

		comp.startPlay((RequestInfo ri) => {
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
