/*
 * Makes a one-time collectible that, when struck by a shooting, blow or slashing attack, records
 * an easter egg in the save data, plays an effect and hides itself. Slot 0 of its OtherObjectSave
 * marks collection: doStart turns everything off at once when that value is already positive, and
 * the hit path writes 1 into it. Skipping gatherComponents in that case leaves HitController null,
 * so doUpdate returns immediately.
 */
using System;
using System.Collections.Generic;
using via;
using via.render;
using app.Collision;

namespace app
{
    public class BlueCoin : DoomsUpdater
    {
        List<Mesh> MeshList = new List<Mesh>();

        HitController HitController;

        OtherObjectSave _OtherObjectSave;

        protected override void doStart()
        {
            _OtherObjectSave = GameObject.getComponent<OtherObjectSave>();
            if (_OtherObjectSave != null)
            {
                //既に取得済みであれば処理を取らない
                var AcqTimes = _OtherObjectSave.OtherInt[0];
                if (AcqTimes > 0)
                {
                    //全てオフにする
                    allOff();

                    return;
                }
            }
            



            gatherComponents();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            if (HitController == null)
            {
                return;
            }

            HitController.addManualRequest(0);

            if (HitController.Damage == null)
            {
                return;
            }

            // Any one of the three attributes is enough; other attack types leave the coin
            // untouched.
            bool IsGetEvent = false;
            if (HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.TypeShoot)
                || HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.Blow)
                || HitController.Damage.AttackUserData.isAttribute(AttackUserData.Attribute.TypeSlash)
                )
            {
                IsGetEvent = true;
            }

            if (IsGetEvent)
            {
                if(_OtherObjectSave != null)
                {
                    // The log line runs only when addEasterEgg returns true; the coin is hidden
                    // either way.
                    if (SingletonBehavior<SaveDataManager>.Instance.addEasterEgg(_OtherObjectSave.SaveGUID, 1))
                    {
                        via.debug.infoLine("EasterEgg Break! all=" + SingletonBehavior<SaveDataManager>.Instance.getEasterEgg());
                    }
                }

                ObjectEffectManager objEffManager = GameObject.getComponent<ObjectEffectManager>();
                if (objEffManager != null)
                {
                    EffectID effectID = new EffectID(0, 0);
                    objEffManager.requestEffect(effectID);
                }

                if(_OtherObjectSave != null)
                {
                    // Marks the coin as taken so that the check in doStart finds it collected and
                    // hides it straight away.
                    _OtherObjectSave.OtherInt[0] = 1;
                }

                //全てオフにする
                allOff();
            }
        }

        public void allOff()
        {
            // Gathers meshes from this object and its children into MeshList and disables each
            // one, then disables the colliders, the pendulum swing and this component, so the coin
            // can be neither seen, hit nor updated.
            Util.getComponentsInGameObjectOrChildren<Mesh>(GameObject, MeshList);
            if (MeshList != null)
            {
                if (MeshList.Count > 0)
                {
                    foreach (var mesh in MeshList)
                    {
                        mesh.Enabled = false;
                    }
                }
            }

            var colliders = GameObject.getComponent<via.physics.Colliders>();
            if (colliders != null)
            {
                colliders.Enabled = false;
            }

            var swing = GameObject.getComponent<SimplePendulum>();
            if (swing != null)
            {
                swing.Enabled = false;
            }

            base.Enabled = false;
        }

        private void gatherComponents()
        {
            HitController = GameObject.getComponent<HitController>();
        }
    }
}
