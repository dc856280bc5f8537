/*
 * Runs the Wwise SetState start logic of the base class, then ends the FSM action in the same
 * call.
 */
namespace app.fsm;

using via.attribute;
using via.fsm;
using via.wwise;

[DisplayName("Wwise.SetStateSoundObject")]
public class SetStateSoundObject : SetState {
	/// <summary>
	/// fsm開始時にコールされる。
	/// 1回のみの処理はここに書く
	/// </summary>
	public override void start(ActionArg arg) {
		base.start(arg);
		arg.notifyActionEnd();
	}
};
