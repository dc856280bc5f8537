/*
 * Drives the enemy's left- and right-hand IK through two process objects, with a can-activate flag
 * gating each hand. setupAll fills the component properties from the owning GameObject, including
 * the right-hand weapon from EquipManager, then sets up the right process and then the left,
 * stopping at the first failure. The processes read those properties back through the controller
 * passed to them. Each update switches right-hand IK from the scissors weapon's engine-stop flag,
 * the late update advances the left-hand blend, and destruction releases both processes.
 */
using via;
using via.attribute;

using static via.math;

namespace app.Em3000.IK
{
    [UpdateOrder(40)]
    public class Em8000HandIKController : DoomsUpdater
    {
        /// <summary>
        /// Selects which hand setActivation acts on; INVALID, None and SUM fall to its error
        /// branch.
        /// </summary>
        public enum Type
        {
            INVALID = -1,   //!< 不正値
            None,               //!< ダミー値.

            Left,               //!< 左手
            Right,              //!< 右手

            SUM,                //!< 総数
        }

        //---------------------------------------------------------------
        // protected変数
        protected Em3000Think               MyThink;
        protected Em3000ActionController    MyAction;
        protected IEm3000Status             MyStatus;
        protected Em3000OverrideActionController  MyOverride;
        protected EquipManager              MyEquipManager;
        protected Weapon MyWeapon;

        internal  Em3000Think Think { get { return MyThink; } set { MyThink = value; } }
        internal  Em3000ActionController ActionController { get { return MyAction; } set { MyAction = value; } }
        internal  IEm3000Status Status { get { return MyStatus; } set { MyStatus = value; } }
        internal  Em3000OverrideActionController Override { get { return MyOverride; } set { MyOverride = value; } }
        internal  EquipManager EquipManager { get { return MyEquipManager; } set { MyEquipManager = value; } }
        internal  Weapon Weapon { get { return MyWeapon; } set { MyWeapon = value; } }

        internal bool isActiveLeft { get { return MyProcessLeft.IsActive; } }
        internal bool isActiveRight { get { return MyProcessRight.IsActive; } }

        //---------------------------------------------------------------
        // private変数.
        private ProcessLeftHand     MyProcessLeft   = new ProcessLeftHand();
        private ProcessRightHand    MyProcessRight  = new ProcessRightHand();
        /// <summary>
        /// While a flag is false, setActivation for that hand returns before reaching the process,
        /// so the hand keeps its current activation state.
        /// </summary>
        private bool MyIsCanActiveLeft = true;
        private bool MyIsCanActiveRight = true;

        //---------------------------------------------------------------
        // いじれるパラメータたち
        [DataMember]
        [DisplayName("左手用パラメータ")]
        private Em8000LeftHandParameter MyLeftHandParameter = new Em8000LeftHandParameter();

        [DataMember]
        [DisplayName("右手用パラメータ")]
        private Em8000RightHandParameter MyRightHandParameter = new Em8000RightHandParameter();

        internal Em8000LeftHandParameter LeftHandParameter { get { return MyLeftHandParameter; } }
        internal Em8000RightHandParameter RightHandParameter { get { return MyRightHandParameter; } }

        internal bool IsCanActiveLeft { get { return MyIsCanActiveLeft; } set { MyIsCanActiveLeft = value; } }
        internal bool IsCanActiveRight { get { return MyIsCanActiveRight; } set { MyIsCanActiveRight = value; } }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Returns early until setupSelf has found the action controller.
            if (MyAction == null) return;

            // engine移動時は切る
            bool activate_Engine = MyProcessRight.IsActive;
            // With no scissors weapon the right hand keeps its current IsActive value, so the call
            // below changes nothing. With one, IK is on exactly while the engine is not stopped.
            if (MyAction.WpScissors != null)
            {
                activate_Engine = !MyAction.WpScissors.IsEngineStop;
            }

            // This call uses the default time every frame. ProcessBase.setActivation returns at
            // once when the value is unchanged, so only an engine start or stop begins a new
            // blend.
            setActivation(Type.Right, activate_Engine);

        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            // Only the left-hand process is advanced here; it updates its blend ratio and applies
            // its limb constraint.
            MyProcessLeft.lateUpdate();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (MyProcessRight != null)
            {
                MyProcessRight.doDelete();
            }
            if (MyProcessLeft != null)
            {
                MyProcessLeft.doDelete();
            }
        }

        //---------------------------------------------------------------
        // public関数

        /////////////////////////////////////////////////////////////////
        /**
        * @brief        IK制御を掛けるかどうかを設定する.
        *
        * @param        type                IK制御を掛けたい部位を設定する.
        * @param        activation          IK制御をするならtrue, しないならfalse
        * @param        time                引数に時間を指定した場合, 制御完全オフ, 制御完全オンになるまで指定した時間かける.
        */
        /////////////////////////////////////////////////////////////////
        public void setActivation(Em8000HandIKController.Type type, bool activation, float time = -1.0f)
        {
            switch (type)
            {
                case Type.Left:
                    if (!IsCanActiveLeft) return;
                    // A time of zero or below goes to the one-argument overload, which uses the
                    // process's default transition time, so zero does not mean an instant switch.
                    // For example, time 0 on the left hand uses the
                    // LeftHandParameter.TransitionChangeTime copied at setup.
                    if (time <= 0) MyProcessLeft.setActivation(activation);
                    else MyProcessLeft.setActivation(activation, time);
                    break;

                case Type.Right:
                    if (!IsCanActiveRight) return;
                    if (time <= 0)
                    {
                        MyProcessRight.setActivation(activation);
                    }
                    else MyProcessRight.setActivation(activation, time);
                    break;

                default:
                    via.debug.errorLine("[Em8000IKController][setActivation]wrong case input in switch( type) !!");
                    break;
            }
        }

        public bool setupAll(via.GameObject targetObject)
        {
            if (!setupSelf())
            {
                return false;
            }

            // Right is set up before left; if the right setup fails, the left is never set up.
            if (!MyProcessRight.setup(this))
            {
                return false;
            }

            if (!MyProcessLeft.setup(this))
            {
                return false;
            }

            return true;
        }

        private bool setupSelf()
        {
            Think = GameObject.getComponent<Em3000Think>();
            ActionController = GameObject.getComponent<Em3000ActionController>();
            Status = GameObject.getComponent<Em3000Status>();
            Override = GameObject.getComponent<Em3000OverrideActionController>();
            EquipManager = GameObject.getComponent<EquipManager>();
            // The left-hand process reads this weapon through the Weapon property to find the
            // joint its hand is attached to.
            Weapon = (null != EquipManager) ? EquipManager.equipWeaponRight : null;
            
            // All six references must be found; the left-hand setup also depends on Weapon being
            // non-null.
            if (null == Think || null == ActionController || null == Status || null == Override || null == EquipManager || null == Weapon)
            {
                return false;
            }
            return true;
        }
    }
}
