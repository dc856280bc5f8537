/*
 * Controls when this enemy's animation may be overridden. restart hands registerProcess to the
 * motion manager. registerProcess registers six idle, walk and turn motion tags and sets enter and
 * exit handlers that turn IsCanOverrideAnimation on and off. The motion bank and joint mask IDs
 * are fixed constants whatever slot is asked for, and createOverrideAction turns an action number
 * into an override action instance.
 */
using System;

namespace app.Em2100
{
    /// <summary>
    /// 上からアニメーションを上書きできる機能を持ったクラス.
    /// </summary>
    public class Em2100OverrideActionController : OverrideActionController
    {
        override public void restart() {
            if (this.MotionManager != null) {
                // Registration happens only when a MotionManager exists; without one no tags are
                // added and the flag is never toggled by motions.
                this.MotionManager.addOwnerDelegates(registerProcess);
            }
        }

        /// <summary>
        /// 上書きアニメーションバンクの取得.
        /// もちろん実際にモーションのデータがあるかはアニメーションデータに依存します.
        /// </summary>
        /// <returns>ID</returns>
        override public uint getMotionBankID(OverrideAction.Slot slot) {
            // The slot argument is ignored, so every slot reports the same bank.
            return 5;
        }

        /// <summary>
        /// モーションノードが変形を行う関節位置情報のIDをここで提供して下さい.
        /// </summary>
        /// <returns>ID</returns>
        override public uint getJointMaskID(OverrideAction.Slot slot) {
            // Evaluates to 2 for every slot, since the slot is not used.
            return 1 * 2;
        }

        /// <summary>
        /// 上書きアクションを作る処理.
        /// </summary>
        /// <param name="actionNo">上書きする順番なのでここはOverrideActionNoを指定する方がいい</param>
        /// <returns>インスタンス生成</returns>
        public OverrideAction createOverrideAction(int actionNo) {
            // The cast does not check range; an unknown number simply fails the comparison below.
            OverrideActionNo actNo = (OverrideActionNo)actionNo;
            if (actNo == OverrideActionNo.Test) {
                return new TestOverrideAction();
            }
            // Any number other than Test yields null, so callers must handle a missing action.
            return null;
        }

        /// <summary>
        /// MotionManagerのハッシュを登録.
        /// </summary>
        /// <param name="param"></param>
        public void registerProcess(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(Action.Idle.Tag.IdleNormal);
            param.Hashes.Add(Action.Idle.Tag.IdleScared);
            param.Hashes.Add(Action.Walk.Tag.NormalStrafe);
            param.Hashes.Add(Action.WalkSlow.Tag.WalkStrafeSlow);
            param.Hashes.Add(Action.WalkFast.Tag.WalkStrafeFast);
            param.Hashes.Add(Action.Turn.Tag.TurnScared);
            // Enter and Exit form a pair: the flag is set while a registered motion is entered and
            // cleared when it is left; Run does nothing.
            param.Enter = arg =>
            {
                IsCanOverrideAnimation = true;
            };
            param.Run = arg =>
            {
            };
            param.Exit = arg =>
            {
                IsCanOverrideAnimation = false;
            };
        }

        override protected void doAwake() {
            base.doAwake();
        }

        override protected void doStart() {
            base.doStart();
        }
    }
}
