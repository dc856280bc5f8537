/*
 * Toggles IgnoreDepth on character and weapon meshes depending on whether the motion manager has
 * an external task set. Character meshes are gathered from Targets in doStart, and the weapon mesh
 * list is rebuilt through the equip manager's weapon-changed event. lateUpdate writes the flag to
 * all meshes only when the wanted state differs from the cached IsIgnoreDepth, and a newly
 * equipped weapon receives the cached state at once.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using via.motion;
using app;

namespace app
{
    public class MeshDepthController : DoomsBehavior
    {
        [DataMember()]
        private List<GameObjectRef> Targets = new List<GameObjectRef>();

        private List<Mesh> CharacterMeshes = new List<Mesh>();
        private List<Mesh> WeaponMeshes = new List<Mesh>();
        private MotionManager MotionMgr;
        private EquipManager EquipMgr;
        /// <summary>
        /// Last state written to the meshes; it starts false, so the first write happens when
        /// IsActive first turns true.
        /// </summary>
        private bool IsIgnoreDepth = false;

        protected override void doAwake()
        {
            base.doAwake();

            MotionMgr = GameObject.getComponent<MotionManager>();
            EquipMgr = GameObject.getComponent<EquipManager>();
        }

        protected override void doStart()
        {
            base.doStart();

            foreach(var t in Targets)
            {
                GameObject t2 = t.Target;
                if(t2 != null)
                {
                    Util.getComponentsInGameObjectOrChildren(t2, CharacterMeshes);
                }
            }
            // 装備変更メソッドを登録し、装備が変更された時に呼び出されるようにしておく
            // 武器のメッシュもキャラ同様に無効化を行う
            if (EquipMgr != null)
            {
                EquipMgr.OnEquipWeaponChangedHandler += updateCurrentWeapon;
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();

            updateIgnoreDepth();
        }

        private void updateCurrentWeapon(Weapon newWeapon, Weapon oldWeapon)
        {
            // The outgoing weapon mesh is set back to depth-tested before it is dropped from the
            // list.
            setIgnoreDepth(WeaponMeshes, false);
            WeaponMeshes.Clear();

            // With no new weapon the list stays empty until the next change.
            if (newWeapon == null) return;
            Mesh mesh2 = newWeapon.GameObject.getComponent<Mesh>();
            if (mesh2 != null)
            {
                WeaponMeshes.Add(mesh2);
            }

            setIgnoreDepth(WeaponMeshes, IsIgnoreDepth);
        }

        private void updateIgnoreDepth()
        {
            var IsActive = true;
            // Without a MotionManager, IsActive stays true and depth is ignored from the first
            // lateUpdate on.
            if (MotionMgr != null)
            {
                IsActive = !MotionMgr.isSetExternalTask;
            }

            // 状態変化なし
            if (IsActive == IsIgnoreDepth) return;

            IsIgnoreDepth = IsActive;

            setIgnoreDepth(CharacterMeshes, IsIgnoreDepth);
            setIgnoreDepth(WeaponMeshes, IsIgnoreDepth);
        }

        private void setIgnoreDepth(List<Mesh> meshes, bool isIgnore)
        {
            foreach (var m in meshes)
            {
                if (m != null)
                {
                    m.IgnoreDepth = isIgnore;
                }
            }
        }
    }
}
