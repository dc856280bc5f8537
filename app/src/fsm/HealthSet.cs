/*
 * A flow-machine action that resolves a target object through ObjectSet and changes its health. It
 * uses the object's ICharacterOrder when one exists and its DamageController otherwise.
 * RecoveryAll takes priority over Recovery, and when neither is set the health and maximum are
 * written directly. The full-recovery and direct-set paths log a warning each time they run.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// ゲームオブジェクトに体力値をセットする
    /// </summary>
    [DisplayName("appFsm.HealthSet")]
    public class HealthSet : via.fsm.Action
    {
        [DataMember, Description("対象オブジェクト")]
        private ObjectSet GameObjSet = new ObjectSet();

        [Description("体力値")]
        public float Health = 0;

        [Description("回復")]
        public bool Recovery = false;

        [Description("全回復")]
        public bool RecoveryAll = false;

        /// <summary>
        /// The default of -1 is passed unchanged to recoveryHealthAll and setHealth. How it is read
        /// is up to those methods.
        /// </summary>
        [Description("最大体力値")]
        public float MaxHealth = -1;

        public override void start(ActionArg arg)
        {
            // A false result logs an error and skips notifyActionEnd, and this class has no update
            // that would retry the lookup.
            var result = GameObjSet.update();

            if (result)
            {
                ICharacterOrder icNpc = Util.getCharacterOrder<ICharacterOrder>(GameObjSet.obj);

                if (icNpc != null)
                {
                    if(RecoveryAll)
                    {
                        debug.warningLine("[FSM] HealthSet ... RecoveryAll 本当にこれを使う必要がありますか？野田まで教えてください");
                        icNpc.recoveryHealthAll(MaxHealth);
                    }
                    else if(Recovery)
                    {
                        icNpc.recoveryHealth(Health);
                    }
                    else 
                    {
                        debug.warningLine("[FSM] HealthSet ... 本当にこれを使う必要がありますか？野田まで教えてください");
                        icNpc.setHealth(Health, MaxHealth);
                    }
                }
                else
                {
                    // Objects without a character order fall back to DamageController. If that
                    // component is also absent, nothing changes, but the action still ends.
                    DamageController damageController = GameObjSet.obj.getComponent<DamageController>();
                    if(damageController != null)
                    {
                        if(RecoveryAll)
                        {
                            debug.warningLine("[FSM] HealthSet ... RecoveryAll 本当にこれを使う必要がありますか？野田まで教えてください");
                            damageController.recoveryHealthAll(MaxHealth);
                        }
                        else if(Recovery)
                        {
                            damageController.recoveryHealth(Health);
                        }
                        else
                        {
                            debug.warningLine("[FSM] HealthSet ... 本当にこれを使う必要がありますか？野田まで教えてください");
                            damageController.setHealth(Health, MaxHealth);
                        }
                    }
                }
                arg.notifyActionEnd();
            }
            else
            {
                debug.errorLine("HealthSet:GameObjが見つかりませんでした。");
            }
        }
    }
}
