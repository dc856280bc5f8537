/*
 * Holds per-enemy full-body IK state and hands the real work to a ProcessFullbody instance. setup
 * first fetches the status, think and action-controller components from its own GameObject, and
 * only then passes itself and the target object to the process, which can read them back through
 * the internal properties. doLateUpdate calls the process's lateUpdate after the base late update.
 * setupFullbodyIKAttackData and forceResetFBIKDelayFrameQueue just pass through to the process.
 */
using via;
using via.attribute;
using via.motion;

using static via.math;

namespace app.Em3000.IK
{
    public class Em8000FullbodyIKParameter : UserData
    {
        [Description("プレイヤのどの関節を狙うか")]
        public string TargetJointName = "";
    }

    [UpdateOrder(20)]
    public class Em8000FBIKController : DoomsUpdater
    {
        protected Em3000Think               MyThink;
        protected Em3000ActionController    MyAction;
        protected IEm3000Status             MyStatus;
        protected EquipManager              MyEquipManager;
        protected Weapon                    MyWeapon;

        internal  Em3000Think               Think           { get { return MyThink; } set { MyThink = value; } }
        internal  Em3000ActionController    ActionController { get { return MyAction; } set { MyAction = value; } }
        internal  IEm3000Status             Status          { get { return MyStatus; } set { MyStatus = value; } }

        //---------------------------------------------------------------
        // private変数.
        private ProcessFullbody     MyProcessFullbody   = new ProcessFullbody();

        private class FBIKStatus
        {
            public enum State
            {
                INVALID = -1,   //!< 不正値
                None,               //!< ダミー値.

                Start,              //!< 開始
                Up,                 //!< 上昇中
                Stay,               //!< その値に移行した

                Down,               //!< 終わり（下降中）
                End,                //!< 終了

                SUM,                //!< 総数
            }

            public State CurrentState;

            public float TargetRatio;
            public float DimRatio;
            public float CurrentRatio;

            public System.Nullable<vec3> TargetPosition = null;
            public bool IsUpdateTargetPos;

            public bool IsForceParameter;
        }
        /// <summary>
        /// Starts in State.None rather than INVALID; every other field keeps its default, so
        /// TargetPosition stays null until something sets it.
        /// </summary>
        private FBIKStatus MyFBIKStatus = new FBIKStatus()
        {
            CurrentState = FBIKStatus.State.None,
        };

        //---------------------------------------------------------------
        // いじれるパラメータたち.
        [DataMember]
        [DisplayName("FBIK用パラメータ")]
        private Em8000FullbodyIKParameter MyFullbodyIKParameter = new Em8000FullbodyIKParameter();

        // フルボディikパラメタを返す.
        internal Em8000FullbodyIKParameter FullbodyIKParameter { get { return MyFullbodyIKParameter; } }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            MyProcessFullbody.lateUpdate();
        }

        /// <summary>
        /// Returns false without touching the process when any required component is missing;
        /// otherwise returns whatever ProcessFullbody.setup reports.
        /// </summary>
        public bool setup(GameObject target)
        {
            if (!setupSelf())
            {
                return false;
            }

            return MyProcessFullbody.setup(this, target);
        }
        public bool setupFullbodyIKAttackData()
        {
            return MyProcessFullbody.setupAttackData();
        }

        public void forceResetFBIKDelayFrameQueue()
        {
            MyProcessFullbody.forceResetQueue();
        }

        private bool setupSelf()
        {
            // All three lookups run before the null check, so on failure the properties may hold a
            // mix of found components and null.
            Status = GameObject.getComponent<Em3000Status>();
            Think = GameObject.getComponent<Em3000Think>();
            ActionController = GameObject.getComponent<Em3000ActionController>();

            if(Status == null ||
               null == Think ||
               null == ActionController
             )
            {
                return false;
            }
            return true;
        }
    }
}
