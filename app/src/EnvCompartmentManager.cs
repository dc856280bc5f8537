using System;
using System.Collections.Generic;
using via;

namespace app
{
    /// <summary>
    /// Singleton registry of EnvCompartmentSetting objects, keyed in practice by their UniqueId.
    /// Settings register and remove themselves through the static methods, which do nothing while
    /// no instance exists. On first registration, a setting either gets its culling status and a
    /// forced main-scene update when environment culling is enabled, or its folder's parent is
    /// forced to draw so the compartment is visible without culling. getEcs finds a setting by id.
    /// </summary>
    public class EnvCompartmentManager : SingletonBehavior<EnvCompartmentManager>
    {
        // 親リスト
        [via.attribute.Hide]
        public List<EnvCompartmentSetting> MasterECSList = new List<EnvCompartmentSetting>();


        // 親を登録する
        public static void register(EnvCompartmentSetting ecs)
        {
            if (_Instance == null)
            {
                return;
            }

            // The singleton instance is the lock, so these calls must run after it exists. A
            // duplicate register does nothing, including the culling setup.
            lock (SingletonBehavior<EnvCompartmentManager>._Instance)
            {
                if (!SingletonBehavior<EnvCompartmentManager>._Instance.MasterECSList.Contains(ecs))
                {
                    SingletonBehavior<EnvCompartmentManager>._Instance.MasterECSList.Add(ecs);

                    // カリング使うならステータス設定と強制Update
                    // カリング使わないなら親のFolderをOnにしないと動かない
                    if (EnvCullingController.Instance != null
                        && EnvCullingController.Instance.EnableEnvCulling)
                    {
                        // With culling on, the culling controller decides the status, and the
                        // forced update applies it immediately.
                        EnvCullingController.setCullingStatus(ecs);
                        ecs.setMainSceneOnUpdate();
                    }
                    else
                    {
                        if(ecs.GameObject.Folder != null
                            && ecs.GameObject.Folder.Parent != null
                            )
                        {
                            // Without culling, nothing else would turn on the parent folder, so it
                            // is made to draw here.
                            if(!ecs.GameObject.Folder.Parent.DrawSelf)
                            {
                                ecs.GameObject.Folder.Parent.DrawSelf = true;
                            }
                        }
                    }
                }
            }
        }

        // 親を削除
        public static void remove(EnvCompartmentSetting ecs)
        {
            if (_Instance == null)
            {
                return;
            }

            lock (SingletonBehavior<EnvCompartmentManager>._Instance)
            {
                if (SingletonBehavior<EnvCompartmentManager>._Instance.MasterECSList.Contains(ecs))
                {
                    SingletonBehavior<EnvCompartmentManager>._Instance.MasterECSList.Remove(ecs);
                }
            }
        }

        // EnvID指定で返す
        public static EnvCompartmentSetting getEcs(uint id)
        {
            if (_Instance == null)
            {
                return null;
            }

            // This is a linear, unlocked scan. The first setting with a matching UniqueId wins,
            // and null is returned when none matches.
            foreach (EnvCompartmentSetting target in SingletonBehavior<EnvCompartmentManager>.Instance.MasterECSList)
            {
                if (target.UniqueId == id)
                {
                    return target;
                }
            }

            return null;
        }
    }
}//namespace
