/*
 * Drives an elevator from a button in one of three modes: open door, close door, or call. start
 * issues the command once and fails the action if the elevator refuses it; update then polls
 * elevator state each frame until the goal is reached. The button, its elevator and its floor come
 * from the base class's ElevatorButton, and both methods do nothing while that is null. For Call,
 * update loops: close and lock open doors, wait until closed and stopped, then call the elevator,
 * or unlock and finish for an inside button with no player aboard.
 */
using app;
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// エレベーターボタン状態遷移Action
    /// </summary>
    public class ElevatorButtonAction : ElevatorButtonActionBase
    {
        ///処理タイプ
        public enum ActionType
        {
            DoorOpen,
            DoorClose,
            Call
        }
        /// <summary>
        /// Serialized mode that selects the branch in both start and update.
        /// </summary>
        [DataMember]
        private ActionType Type;

        /// <summary>
        /// Floor this button belongs to; update compares it with the elevator's CurrentFloor to
        /// tell whether the car has arrived.
        /// </summary>
        private Elevator.Floor CallFloor = Elevator.Floor.Floor_1F;

        // =================================================
        /// スタート時
        /// @param arg FSMアクション情報
        public override void start(ActionArg arg)
        {
            // Base start runs before ElevatorButton is checked.
            base.start(arg);

            if (ElevatorButton == null)
            {
                return;
            }

            // Captured on every start so the Call polling in update uses this button's floor.
            CallFloor = ElevatorButton.FloorID;

            switch (Type)
            {
                case ActionType.DoorOpen:
                    // A refused open request fails the action at once instead of being polled in
                    // update.
                    if (ElevatorButton.Elevator.openDoor() == false)
                    {
                        arg.notifyActionFailed();
                        return;
                    }
                    break;


                case ActionType.DoorClose:
                    if(ElevatorButton.Elevator.closeDoor() == false)
                    {
                        arg.notifyActionFailed();
                        return;
                    }
                    break;


                case ActionType.Call:
                    // Elevator already on this floor: if the doors are closed and the open request
                    // is accepted, the call ends here; otherwise update takes over.
                    if(ElevatorButton.IsSameFloor)
                    {
                        if(ElevatorButton.Elevator.checkClose() && ElevatorButton.Elevator.openDoor())
                        {
                            arg.notifyActionEnd();
                        }
                    }
                    break;
            }
        }


        // =================================================
        /// アップデート時
        /// @param arg FSMアクション情報
        public override void update(ActionArg arg)
        {
            base.update(arg);

            if(ElevatorButton == null)
            {
                return;
            }


            // No polling once the action has ended, including an end notified in start.
            if (arg.DoneAction) return;
            switch (Type)
            {
                case ActionType.DoorOpen:
                    if (ElevatorButton.Elevator.checkOpen())
                    {
                        arg.notifyActionEnd();
                    }
                    break;

                case ActionType.DoorClose:
                    if (ElevatorButton.Elevator.checkClose())
                    {
                        arg.notifyActionEnd();
                    }
                    break;

                case ActionType.Call:

                    //同一フロアにエレベーターが存在するか
                    if (CallFloor == ElevatorButton.Elevator.CurrentFloor)
                    {
                        //ドアが閉じア切っていない　かつ　エレベーターが動いていない場合 -> ドアが開いている場合
                        if(!ElevatorButton.Elevator.checkClose() && !ElevatorButton.Elevator.IsMove)
                        {
                            arg.notifyActionEnd();
                        }

                        return;
                    }

                    // Doors fully closed: nothing is done until the car stops.
                    if(ElevatorButton.Elevator.checkClose())
                    {
                        if(!ElevatorButton.Elevator.IsMove)
                        {
                            //エレベーター内にプレイヤーがいなかったらドア開ける
                            if(ElevatorButton.IsInsideButton && !ElevatorButton.Elevator.IsPlayerInside)
                            {
                                // An inside button with no player aboard ends the call here after
                                // unlocking, without summoning the car.
                                ElevatorButton.Elevator.IsLock = false;
                                arg.notifyActionEnd();
                            }
                            //完全に閉じて動いていなかったらエレベーターをコールする
                            else
                            {
                                // Repeated each frame while the doors are closed, the car is
                                // stopped and it is not yet on CallFloor.
                                ElevatorButton.callElevator();
                            }
                        }
                    }
                    else
                    {
                        //ドアが開いていたらドアを閉じる
                        if (ElevatorButton.Elevator.closeDoor())
                        {
                            ElevatorButton.Elevator.IsLock = true;
                        }
                    }
                    break;
            }
        }
    }
}
