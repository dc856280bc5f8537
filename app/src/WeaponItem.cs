/*
 * A general-purpose usable item built on Weapon. Usability checks and the use action are forwarded
 * to an IWeaponItemUsable component on the same GameObject. A successful use can raise a
 * configured global FSM flag. Start and end of use are broadcast through events that other
 * components, such as the remedy behavior, subscribe to.
 */
using System;
using via;
using via.motion;
using via.render;

namespace app
{
    public class WeaponItem : Weapon
    {
        //参照
        private Mesh Mesh;
        private IWeaponItemUsable WeaponItemUsable;

        #region イベントハンドラ

        /// <summary>
        /// 使用開始イベントハンドラ
        /// </summary>
        public event Action<GameObject> UseStartHandler = (_) => { };

        /// <summary>
        /// 使用終了イベントハンドラ
        /// </summary>
        public event Action UseEndHandler = () => { };

        #endregion

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();

            // Set after the base awake, so this category overrides whatever the base assigned.
            weaponCategory = WeaponCategory.Others;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// 貫通処理の切り替え
        /// </summary>
        public void setIgnoreDepth(bool doIgnore)
        {
            if (Mesh != null)
            {
                // When true, the mesh is drawn ignoring depth, so it is not hidden behind
                // geometry; without a Mesh the call does nothing.
                Mesh.IgnoreDepth = doIgnore;
            }
        }

        /// <summary>
        /// 使用可能か
        /// </summary>
        public bool isUseable(GameObject user)
        {
            // Without a usable component the item can never be used.
            if (WeaponItemUsable == null)
            {
                return false;
            }
            
            return WeaponItemUsable.isUsable(user);
        }

        /// <summary>
        /// 使用開始
        /// </summary>
        public void useStart(GameObject user)
        {
            UseStartHandler(user);
        }

        /// <summary>
        /// 使用
        /// </summary>
        public bool use(GameObject user)
        {
            bool ret = false;
            if (WeaponItemUsable != null)
            {
                ret = WeaponItemUsable.use(user);
                // The flag is raised only when use succeeded and a flag id was configured;
                // Guid.Empty means no flag.
                if(ret && (UseSuccessFlagID != Guid.Empty))
                {
                    GameManager.setFsmGlobalBoolValueId(UseSuccessFlagID, true);
                }
            }

            return ret;
        }

        /// <summary>
        /// 使用終了
        /// </summary>
        public void useEnd()
        {
            UseEndHandler();
        }

        /// <summary>
        /// コンポーネント参照取得
        /// </summary>
        private void gatherComponents()
        {
            Mesh = (Mesh)GameObject.getComponent(typeof(Mesh));
            // Found by interface, so any behavior implementing IWeaponItemUsable on this object
            // supplies the item's logic.
            WeaponItemUsable = Util.getInterface<IWeaponItemUsable>(GameObject);
        }

        /// <summary>
        /// コンポーネント参照開放
        /// </summary>
        private void releaseComponents()
        {
            Mesh = null;
            WeaponItemUsable = null;
        }

        /// <summary>
        /// StateNameの取得
        /// </summary>
        protected override string convertMotionIDtoStateName(Weapon.MotionID motionID)
        {
            // Only MotionID.Use gets the item-specific "Use" state; every other id falls through
            // to the base mapping.
            switch (motionID)
            {
                case MotionID.Use:
                    return StateName.Use;
            }

            return base.convertMotionIDtoStateName(motionID);
        }

        private static class StateName
        {
            public const string Use = "Use";
        }

        /// <summary>
        /// Editor-assigned id of a global user-data flag; it stays Guid.Empty unless set.
        /// </summary>
        [via.attribute.GlobalUserDataIdAttribute]
        [via.attribute.DisplayNameAttribute("使用成功時に立てるフラグ")]
        [via.attribute.DataMemberAttribute]
        private Guid UseSuccessFlagID = Guid.Empty;
    }
}
