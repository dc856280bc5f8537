/*
 * Compares a door's current angle with CheckAngle using the chosen comparison, can store the
 * result in a global FSM bool, and then ends the action. processCore runs from start and on each
 * update until the action ends. With WaitUntilSatisfied set, it keeps polling until the comparison
 * holds.
 */
using System;
using System.Runtime.Serialization;
using DataMember = via.attribute.DataMemberAttribute;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
    [DisplayName("appFsm.CheckDoorAngle")]
    public class CheckDoorAngle : via.fsm.Action {
        /// <summary>
        /// 比較演算子
        /// </summary>
        private enum CompareType {
            /// <summary>
            /// Each member reads as currentAngle compared with CheckAngle. For example, GreaterThan
            /// with CheckAngle 30 matches at 45 but not at 30, while GreaterThanOrEqualTo also
            /// matches at 30.
            /// </summary>
            LessThan,             //より小さい
            LessThanOrEqualTo,    //より小さい・等しい
            GreaterThan,          //より大きい
            GreaterThanOrEqualTo, //より大きい・等しい
        }

        [DataMember]
        [Description("チェック対象のドア")]
        GameObjectRef TargetDoor;

        [DataMember]
        [Description("チェックする角度")]
        float CheckAngle;

        [DataMember]
        [Description("比較演算子")]
        CompareType CheckCompareType;

        [DataMember]
        [Description("判定結果を格納するフラグ")]
        [GlobalUserDataId]
        Guid CheckResult = Guid.Empty;

        [DataMember]
        [Description("条件が成立するまで待つか")]
        bool WaitUntilSatisfied;

        public override void start(ActionArg arg) {
            processCore(arg);
        }

        public override void update(ActionArg arg) {
            if (arg.DoneAction == false) {
                processCore(arg);
            }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="arg"></param>
        private void processCore(via.fsm.ActionArg arg) {
            //条件
            bool isMatch = false;

            // With no door referenced, or no DoorPush on the door, isMatch stays false. The action
            // then ends with false, unless WaitUntilSatisfied makes it wait.
            if (!TargetDoor.IsEmpty) {
                //ドア
                GameObject obj = TargetDoor.Target;
                // A door reference that does not resolve returns before anything is stored, so the
                // action retries on each update whether or not WaitUntilSatisfied is set.
                if (obj == null) {
                    //早期リターン
                    return;
                }
                //ドア自体
                app.DoorPush door = obj.getComponent<app.DoorPush>();
                if (door != null) {
                    //角度
                    float currentAngle = door.currentAngle;

                    //指定角度と比較
                    switch (CheckCompareType) {
                        case CompareType.LessThan: isMatch = currentAngle < CheckAngle; break;
                        case CompareType.LessThanOrEqualTo: isMatch = currentAngle <= CheckAngle; break;
                        case CompareType.GreaterThan: isMatch = CheckAngle < currentAngle; break;
                        case CompareType.GreaterThanOrEqualTo: isMatch = CheckAngle <= currentAngle; break;
                    }
                }
            }

            // Without waiting, a false result is stored as well and the action ends.
            if (WaitUntilSatisfied && isMatch == false) {
                //条件が成立するまで待つ場合、以下の処理はスキップする
                return;
            }

            if (CheckResult != Guid.Empty) {
                //フラグ
                GameManager.setFsmGlobalBoolValueId(CheckResult, isMatch, GameManager.getUserVariablesHub(arg));
            }

            //終了する
            arg.notifyActionEnd();
        }
    }
}
