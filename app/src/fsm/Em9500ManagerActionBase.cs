/*
 * Abstract FSM action base that finds the corpse manager when the action starts, so subclasses can
 * drive it through CorpseManager. It uses the configured object reference when one is set.
 * Otherwise, it looks up a prop object by the name Em9500Manager through ObjectManager. If neither
 * gives a manager, it logs an error and CorpseManager stays null.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理アクション基底
    /// </summary>
    [Obsolete]
    public abstract class Em9500ManagerActionBase : via.fsm.Action
    {
        /// <summary>
        /// アクションの種類
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// A to D sit two above Group's A to D; Em9500Manager relies on this offset when
            /// indexing its counters.
            /// </summary>
            None,
            Start,
            A,
            B,
            C,
            D,
            End,
        }

        #region 外部参照
        /// <summary>
        /// Em9500Manager
        /// </summary>
        [DescriptionAttribute("Em9500ManagerのGameObject")]
        [DataMember]
        protected GameObjectRef ObjRefCorpseManager;

        /// <summary>
        /// Em9500Manager
        /// </summary>
        protected app.Em9500.Em9500Manager CorpseManager;
        #endregion

        public override void start(ActionArg arg)
        {
            base.start(arg);
            if (ObjRefCorpseManager.Target == null)
            {
                // フレンドリーネームで探す
                GameObject game = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em9500Manager"));
                CorpseManager = (game != null) ? game.getComponent<app.Em9500.Em9500Manager>() : null;
            }
            else
            {
                CorpseManager = ObjRefCorpseManager.Target.getComponent<app.Em9500.Em9500Manager>();
            }
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerActionBase][start]CorpseManager Not Found !! : return");
                return;
            }
        }
    }
}
