/*
 * Each frame, reads the status of every VFXCullingZoneGroup gathered under this zone's object and
 * sets culling on environment effect managers, and update/draw on game objects, to match. Items to
 * enable are applied first, then the newly created items of CullingOff groups. The disable pass
 * runs last and skips anything in the enable lists, so a group that wants an item shown wins over
 * groups that want it hidden. The scratch lists are reused and cleared at the start of every
 * update.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [Browsable(false)]
    [ZoneGroupDependComponent("app.VFXCullingZoneGroup")]
    [UpdateOrder(-90)]
    public class VFXCullingZone : EffectZone
    {
        //環境エフェクトコンポーネントの限界数を考慮して相応な値を
        private const int Capacity = 64;

        /// <summary>
        /// Filled once in awake; update only reads it.
        /// </summary>
        private List<VFXCullingZoneGroup> Groups = new List<VFXCullingZoneGroup>();

        /// <summary>
        /// Rebuilt every update. The enable lists also act as the exclusion set for the final
        /// disable pass.
        /// </summary>
        private List<EnvironmentEffectManager> EnableEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
        private List<GameObject> EnableObjects = new List<GameObject>(Capacity);

        private List<EnvironmentEffectManager> DisableEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
        private List<GameObject> DisableObjects = new List<GameObject>(Capacity);

        private List<EnvironmentEffectManager> CreatedEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
        private List<GameObject> CreatedObjects = new List<GameObject>(Capacity);

        public override void awake()
        {
            base.awake();
            Util.getComponentsInChildren(GameObject, Groups);
        }

        public override void update()
        {
            base.update();

            EnableEnvEffManagers.Clear();
            EnableObjects.Clear();
            DisableEnvEffManagers.Clear();
            DisableObjects.Clear();
            CreatedEnvEffManagers.Clear();
            CreatedObjects.Clear();

            //優先度は        Off > OffTrigger > OnTrigger > None

            //生成前のデータを確認
            foreach (var group in Groups)
            {
                switch (group.status)
                {
                    // A None group puts only the items it collected in its latest lateUpdate into
                    // the disable lists, so newly found targets start hidden unless another group
                    // enables them.
                    case VFXCullingZoneGroup.Status.None:
                        //都合上、OnTriggerにしちゃう
                        DisableEnvEffManagers.AddRange(group.createdEnvEffManagers);
                        DisableObjects.AddRange(group.createdGameObjects);
                        break;

                    case VFXCullingZoneGroup.Status.CullingOnTrigger:
                        DisableEnvEffManagers.AddRange(group.targetEnvEffManagers);
                        DisableObjects.AddRange(group.targetGameObjects);
                        break;

                    case VFXCullingZoneGroup.Status.CullingOffTrigger:
                        EnableEnvEffManagers.AddRange(group.targetEnvEffManagers);
                        EnableObjects.AddRange(group.targetGameObjects);
                        break;
                }
            }

            // This runs before the CullingOff pass below is gathered, so these calls cover only
            // CullingOffTrigger groups.
            EnableEnvEffManagers.ForEach(env =>
            {
                if (env != null)
                {
                    env.setCulling(false);
                }
            });

            EnableObjects.ForEach(go =>
            {
                if (go != null)
                {
                    go.UpdateSelf = true;
                    go.DrawSelf = true;
                }
            });

            //生成後のデータを確認
            foreach (var group in Groups)
            {
                switch (group.status)
                {
                    case VFXCullingZoneGroup.Status.CullingOff:
                        // These targets are not switched on again. They join the enable lists so
                        // the final pass leaves them alone, while only the group's newly created
                        // items are enabled below.
                        EnableEnvEffManagers.AddRange(group.targetEnvEffManagers);
                        EnableObjects.AddRange(group.targetGameObjects);

                        CreatedEnvEffManagers.AddRange(group.createdEnvEffManagers);
                        CreatedObjects.AddRange(group.createdGameObjects);
                        break;
                }
            }

            CreatedEnvEffManagers.ForEach(env =>
            {
                if (env != null)
                {
                    env.setCulling(false);
                }
            });

            CreatedObjects.ForEach(go =>
            {
                if (go != null)
                {
                    go.UpdateSelf = true;
                    go.DrawSelf = true;
                }
            });

            // Example: a manager listed by one CullingOnTrigger group and one CullingOff group is
            // in both lists, so it is not culled.
            DisableEnvEffManagers.ForEach(env =>
            {
                if (env != null && !EnableEnvEffManagers.Contains(env))
                {
                    env.setCulling(true);
                }
            });

            DisableObjects.ForEach(go =>
            {
                if (go != null && !EnableObjects.Contains(go))
                {
                    go.UpdateSelf = false;
                    go.DrawSelf = false;
                }
            });
        }
    }
}
