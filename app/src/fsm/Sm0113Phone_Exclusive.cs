/*
 * Waits on the player's distance from the FSM owner before ending the action. CK_1st ends as soon
 * as the player comes within CheckLength. CK_2nd moves Step through three stages: the player must
 * move farther than CheckLength, then come back within it, then more than two further seconds must
 * pass. ckLengthProc reads Step to decide whether it tests leaving or approaching.
 */
using via;
using via.fsm;

namespace app.fsm;

public class Sm0113Phone_Exclusive : Action {
	public enum CheckTypeEnum {
		CK_1st,
		CK_2nd
	}
	/// <summary>
	/// 行動規制の判定タイミング
	/// 1つ目 : 接近->接触の判定
	/// 2つ目 : 接近->接触の後の判定
	/// </summary>
	public CheckTypeEnum CheckType;

	public enum StepEnum {
		CK_Length_Sep,  // 接近
		CK_Length_Con,  // 接触
		CK_Time         // 時間経過
	}
	/// <summary>
	/// Current stage. start picks the first stage from CheckType, and only ck2ndMain advances it.
	/// </summary>
	StepEnum Step;
	float calcTime;

	/// <summary>
	/// Distance threshold, compared strictly on both sides, so a player at exactly 3.0 counts
	/// neither as leaving nor as approaching.
	/// </summary>
	public float CheckLength = 3.0f;

	public override void start(ActionArg arg) {
		switch (CheckType) {
			case CheckTypeEnum.CK_1st:
				Step = StepEnum.CK_Length_Con;
				break;
			case CheckTypeEnum.CK_2nd:
				Step = StepEnum.CK_Length_Sep;
				break;
			default:
				break;
		}
	}

	public override void update(ActionArg arg) {
		if (arg.DoneAction) {
			return;
		}
		switch (CheckType) {
			case CheckTypeEnum.CK_1st:
				ck1stMain(arg);
				break;
			case CheckTypeEnum.CK_2nd:
				ck2ndMain(arg);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 1つ目の判定
	/// </summary>
	private void ck1stMain(ActionArg arg) {
		var pl = GameManager.getPlayer();
		if (pl == null) {
			return;
		}

		switch (Step) {
			case StepEnum.CK_Length_Con: {
					// プレイヤーが距離内に入ったかどうか
					if (ckLengthProc(pl, arg)) {
						arg.notifyActionEnd();
					}
					break;
				}
			default:
				break;
		}
	}

	/// <summary>
	/// 2つ目の判定
	/// </summary>
	private void ck2ndMain(ActionArg arg) {
		var pl = GameManager.getPlayer();
		if (pl == null) {
			return;
		}

		switch (Step) {
			case StepEnum.CK_Length_Sep: {
					// Example with CheckLength 3: the player at 4 passes this stage, then at 2.5
					// passes the next one, and the timer stage begins.
					if(ckLengthProc(pl, arg)) {
						Step = StepEnum.CK_Length_Con;
					}
					break;
				}
			case StepEnum.CK_Length_Con: {
					if(ckLengthProc(pl, arg)) {
						Step = StepEnum.CK_Time;
					}
					break;
				}
			case StepEnum.CK_Time: {
					if(ckTimeProc()) {
						arg.notifyActionEnd();
					}
					break;
				}
			default:
				break;
		}
	}

	/// <summary>
	/// プレイヤーが距離内に入ったかどうかの判定処理
	/// </summary>
	/// <returns>true:成功、false:失敗</returns>
	private bool ckLengthProc(GameObject pl, ActionArg arg) {
		//距離範囲内でtrue
		var _done = false;
		//距離を見る
		var len = pl.Transform.Position - arg.OwnerGameObject.Transform.Position;
		switch (Step) {
			case StepEnum.CK_Length_Sep: {
					// 離れる
					if (MathEx.length(len) > CheckLength) {
						_done = true;
					}
					break;
				}
			case StepEnum.CK_Length_Con: {
					// 近づく
					if (MathEx.length(len) < CheckLength) {
						_done = true;
					}
					break;
				}
			default:
				break;
		}
		return _done;
	}

	/// <summary>
	/// 時間の経過判定処理
	/// </summary>
	/// <returns>true:成功、false:失敗</returns>
	private bool ckTimeProc() {
		var _done = false;
		// calcTime adds Application.ElapsedSecond and is reset to 0 once it exceeds 2 seconds.
		calcTime += via.Application.ElapsedSecond;
		if (calcTime > 2.0f) {
			calcTime = 0;
			_done = true;
		}
		return _done;
	}
}
