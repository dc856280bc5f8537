/*
 * Runs one character's eating reaction as a small state machine over its Fsm component, and passes
 * the satiety gain to the satiety service once the animations finish. The character registers
 * itself with the service on awake. The service's requestEatAction calls requestAction with
 * "Gourmet_Eat" and a gain, which moves ActionStep to Eat. Eat and Reaction each wait for the Fsm
 * to reach "ActionEnd": the first picks a reaction by gain size, and the second adds the gain and
 * notifies the service before going back to Wait, where an idle action is rolled periodically.
 */
using via;
using System;
using via.fsm;

namespace app
{
    /// <summary>
    /// Em3090制御クラス
    /// </summary>
    public class Em3090 : Behavior
    {
        public enum ActionStepEnum
        {
            Wait = 0,
            Eat,
            Reaction
        }

        /// <summary>
        /// Seconds of summed frame time between idle-action rolls.
        /// </summary>
        private float WaitMotionCK_Interval = 20.0f;// 待機モーション判定間隔
        private int WaitMotionChangeRate = 50;// 待機モーション遷移判定

        private Fsm FsmRef = null;
        private ActionStepEnum ActionStep = ActionStepEnum.Wait;

        /// <summary>
        /// Stored with the eat request and applied only in reactionProc, after both animations.
        /// </summary>
        private float AddSatietyLevelVal;// 食事動作時に加算実行する値
        private float calcTime = 0.0f;

        /// <summary>
        /// 初期化
        /// </summary>
        public override void awake()
        {
            if (BirthdayGameMaster.SatietyLevelService != null)
            {
                BirthdayGameMaster.SatietyLevelService.registerCharacter(this);
            }
            this.FsmRef = this.GameObject.getSameComponent<Fsm>();
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        public override void update()
        {
            switch (this.ActionStep)
            {
            case ActionStepEnum.Wait: this.waitProc(); break;
            case ActionStepEnum.Eat: this.eatProc(); break;
            case ActionStepEnum.Reaction: this.reactionProc(); break;
            }
        }

        /// <summary>
        /// 破棄する際の処理
        /// </summary>
        public override void onDestroy()
        {
            if (BirthdayGameMaster.SatietyLevelService != null)
            {
                BirthdayGameMaster.SatietyLevelService.removeCharacter();
            }
        }

        /// <summary>
        /// 動作要求
        /// </summary>
        /// <param name="name">アクション名</param>
        /// <param name="val">食事時の加算値</param>
        public void requestAction(string name, float val = 0)
        {
            if (this.FsmRef == null)
            {
                return;
            }
            SetStateInfo info = new SetStateInfo();
            info.Name = name;
            this.FsmRef.setCurrentState(info);
            // Only the eat request changes ActionStep; any other name just sets the Fsm state.
            if (name == "Gourmet_Eat")
            {
                this.ActionStep = ActionStepEnum.Eat;
                this.AddSatietyLevelVal = val;
            }
        }

        /// <summary>
        /// 現在ステート判定
        /// </summary>
        /// <param name="name">ステート名</param>
        /// <returns>一致、またはFsmが無い場合true</returns>
        public bool ck_State(string name)
        {
            if (this.FsmRef == null)
            {
                // With no Fsm every state check passes, so the waits on ActionEnd never hold.
                return true;
            }
            string current = this.FsmRef.getCurrentState(0);
            if (current == name)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 待機制御
        /// </summary>
        private void waitProc()
        {
            // 判定間隔でモーション遷移判定
            this.calcTime += Application.ElapsedSecond;
            if (this.calcTime >= this.WaitMotionCK_Interval)
            {
                this.calcTime = 0;
                via.Random r = new via.Random();
                // The remainder ranges from 0 to 99 and must exceed 50, so 49 of the 100 values,
                // 51 to 99, trigger the idle action.
                if (r.genU32() % 100 > this.WaitMotionChangeRate)
                {
                    // calcTime is reset before the roll, so a failed roll waits for the next interval.
                    this.calcTime = 0;
                    this.requestAction("WaitAction", 0);
                }
            }
        }

        /// <summary>
        /// 食事動作制御
        /// </summary>
        private void eatProc()
        {
            if (this.ck_State("ActionEnd"))
            {
                // The reaction is picked by gain: 200 or more, above 10, or otherwise; a gain of
                // exactly 10 gives Gourmet_Bad.
                if (this.AddSatietyLevelVal >= 200)
                {
                    this.requestAction("Gourmet_SoDamnGood", 0);
                }
                else if (this.AddSatietyLevelVal > 10)
                {
                    this.requestAction("Gourmet_Good", 0);
                }
                else
                {
                    this.requestAction("Gourmet_Bad", 0);
                }
                this.ActionStep = ActionStepEnum.Reaction;
            }
        }

        /// <summary>
        /// 動作リアクション
        /// </summary>
        private void reactionProc()
        {
            if (this.ck_State("ActionEnd"))
            {
                // 満腹度-加算実行
                BirthdayGameMaster.SatietyLevelService.addSatietyLevel(this.AddSatietyLevelVal);

                // 動作終了通知
                BirthdayGameMaster.SatietyLevelService.notifyActionEnd();

                // calcTime was not advanced during Eat and Reaction, so the next roll can come
                // sooner than a full interval.
                this.ActionStep = ActionStepEnum.Wait;
                this.requestAction("WaitLoop", 0);
            }
        }
    }
}
