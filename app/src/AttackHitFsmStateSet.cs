/*
 * Watches this object's HitController each frame and, when a hit's attack carries an attribute
 * listed in HitSettings, moves a referenced FSM into that setting's state. The FSM is resolved
 * from FsmObject on the first update where the target exists and then kept, while the
 * HitController is fetched once at start. With IsHitOnce set, the first transition also disables
 * the component, so no later hit is processed.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;

namespace app
{
    public class AttackHitFsmStateSet : DoomsUpdater
    {
        #region Private Field

        [DataMember]
        [Description("対象のFSMオブジェクトの参照")]
        private via.GameObjectRef FsmObject;

        /// <summary>
        /// Checked in list order; the first setting whose attribute matches the hit is the one
        /// applied.
        /// </summary>
        [DataMember]
        private List<HitSetting> HitSettings = new List<HitSetting>();

        [DataMember]
        [Description("一度当たったら以降処理を止める")]
        private bool IsHitOnce = true;

        private HitController HitController;
        private via.fsm.Fsm Fsm;

        #endregion

        #region Override Method

        protected override void doStart()
        {
            gatherComponents();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            if (HitController == null)
            {
                return;
            }

            if (Fsm == null)
            {
                if (FsmObject.Target == null)
                {
                    return;
                }

                Fsm = FsmObject.Target.getSameComponent<via.fsm.Fsm>();
                if (Fsm == null)
                {
                    return;
                }
            }

            HitController.addManualRequest(0);

            if (HitController.Damage == null)
            {
                return;
            }

            // If the FSM already sits in a setting's state, scanning stops there, so settings
            // after it are not tried that frame.
            foreach (var setting in HitSettings)
            {
                if (Fsm.getCurrentState(0) == setting.StateName)
                {
                    break;
                }

                if (HitController.Damage.AttackUserData.isAttribute(setting.Attribute))
                {
                    Fsm.setCurrentState(setting.StateName);
                    // With IsHitOnce false the loop ends after one transition and the component
                    // stays enabled for later hits.
                    if (!IsHitOnce)
                    {
                        break;
                    }

                    Enabled = false;
                    return;
                }
            }
        }

        #endregion

        #region Private Method

        private void gatherComponents()
        {
            HitController = GameObject.getComponent<HitController>();
        }

        #endregion

        #region Nested Class

        private class HitSetting
        {
            [Description("反応する攻撃属性")]
            public AttackUserData.Attribute Attribute = AttackUserData.Attribute.AttrFire;

            [Description("当たったときに遷移させるFSMステート名")]
            public string StateName = "";
        }

        #endregion
    }
}
