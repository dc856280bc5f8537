/*
 * Editor test harness that spawns an AIBotAgent prefab at this object's pose and removes it again
 * on alternate presses. Once the spawned agent reports that it has started, doUpdate sets its
 * target once, using the Enemy reference and the player. isSetuped is cleared on removal so a
 * fresh spawn repeats that setup.
 */
using System;

namespace app.AI
{
    public class AIBotAgentTest : DoomsUpdater
    {
        private AIBotAgent aiBotAgent
        {
            get;
            set;
        }

        [via.attribute.DataMember]
        private via.Prefab AIBotAgentPrefab = new via.Prefab();

        [via.attribute.DataMember]
        private via.GameObjectRef Enemy;

        private via.GameObject AIBotObject;

        private bool isSetuped
        {
            get;
            set;
        }

        protected override void doAwake()
        {
            base.doAwake();

            isSetuped = false;
        }

        [via.attribute.Action]
        private void toggleCreateBot()
        {
            if (AIBotAgentPrefab == null)
            {
                return;
            }

            //プレハブ再生成してもOK
            if (AIBotObject != null)
            {
                // Clears every reference and the setup flag so the next spawn is treated as new,
                // then returns without spawning.
                via.GameObject.destroy(AIBotObject);
                AIBotObject = null;
                aiBotAgent = null;
                isSetuped = false;
                return;
            }

            AIBotObject = AIBotAgentPrefab.instantiate(GameObject.Transform.Position, GameObject.Transform.Rotation);      
            // The agent is stored now but is set up only later in doUpdate, once its isStarted
            // flag turns true.
            aiBotAgent = AIBotObject.getComponent<AIBotAgent>();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            //AIの再生成時には、一度生成済みの状態に戻す必要があるのでAIの起動を見張っている
            if (AIBotObject != null && aiBotAgent.isStarted && !isSetuped)
            {
                // Targeting uses the Enemy reference's current target object and its position and
                // rotation at this moment.
                var enemyObj = Enemy.Target;

                aiBotAgent.setTarget(enemyObj, GameManager.getPlayer(), enemyObj.Transform.Position, enemyObj.Transform.Rotation);

                isSetuped = true;
            }
        }
    }
}
