/*
 * State-machine actions that let a sequence drive an Em9900Manager. One sets which corpse group to
 * activate, one shows all corpses, and four wait until an appear count or a seen count reaches a
 * trigger. Every action first resolves the manager in start through the shared base, either from
 * its data reference or by lookup. If no manager was found, each later step logs an error and does
 * nothing. The set and show actions end at once; the check actions end only when their condition
 * holds, so a state waiting on them stays there until enough corpses report.
 */
using System;

namespace app.fsm
{
    public abstract class Em9900ManagerActionBase : via.fsm.Action
    {
        /// <summary>
        /// A to D have the values 2 to 5. The manager turns them into counter slots 0 to 3 by
        /// subtracting two, and into corpse groups through a switch. None, Start and End select no
        /// group and never satisfy a count check.
        /// </summary>
        public enum ActionType
        {
            None,
            Start,
            A,
            B,
            C,
            D,
            End,
        }

        /// <summary>
        /// Filled in start and read by every later call. Null means no manager was found.
        /// </summary>
        protected app.Em9900.Em9900Manager CorpseManager;

        [via.attribute.Description("Em9900ManagerのGameObject")]
        [via.attribute.DataMember]
        protected via.GameObjectRef ObjRefCorpseManager;

        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);

            // With no reference set in data, the step falls back to a lookup by ObjectID under the
            // Prop group. If that lookup finds nothing, CorpseManager is left null.
            if (this.ObjRefCorpseManager.Target == null)
            {
                via.GameObject correctObject = SingletonBehavior<ObjectManager>.Instance.findObject(new app.ObjectID(app.Group.Prop, "Em9900Manager"));
                CorpseManager = (correctObject != null) ? correctObject.getComponent<app.Em9900.Em9900Manager>() : null;
            }
            else
            {
                CorpseManager = ObjRefCorpseManager.Target.getComponent<app.Em9900.Em9900Manager>();
            }

            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerActionBase][start]CorpseManager Not Found !! : return");
                return;
            }
        }
    }

    [via.attribute.DisplayName("app.Em9900.Em9900ManagerSetState")]
    public class Em9900ManagerSetState : Em9900ManagerActionBase
    {
        [via.attribute.DataMember]
        [via.attribute.Description("セットするアクション")]
        private ActionType RequestAction;

        /// <summary>
        /// Runs entirely in start: the manager activates the requested group's corpses, then the
        /// action reports its end at once.
        /// </summary>
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerSetState][start]CorpseManager Not Found !! : return");
                return;
            }

            CorpseManager.setActionType(RequestAction);

            // なんかアクションを呼ばないとアニメらないのでダミーで呼ぶ
            arg.notifyActionEnd();
        }
    }

    [via.attribute.DisplayName("app.Em9900.Em9900ManagerCheckSenceNum")]
    public class Em9900ManagerCheckSenceNum : Em9900ManagerActionBase
    {
        [via.attribute.DataMember]
        [via.attribute.Description("調べるアクション")]
        private ActionType CheckAction;

        [via.attribute.DataMember]
        [via.attribute.Description("トリガーとなる数")]
        private uint TriggerNum;

        /// <summary>
        /// Polled each update after start has set CorpseManager. The action ends when the seen
        /// count of CheckAction's group reaches TriggerNum. For example, TriggerNum 2 with
        /// CheckAction B ends after the second corpse in group B is seen, and TriggerNum 0 with any
        /// of A to D ends on the first update.
        /// </summary>
        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerCheckSenceNum][update]CorpseManager Not Found !! : return");
                return;
            }

            if (CorpseManager.checkSenceNum(CheckAction, TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }

    [via.attribute.DisplayName("app.Em9900.Em9900ManagerCheckSenceSum")]
    public class Em9900ManagerCheckSenceSum : Em9900ManagerActionBase
    {
        [via.attribute.DataMember]
        [via.attribute.Description("トリガーとなる数")]
        private uint TriggerNum;

        /// <summary>
        /// Same polling as above, but against the total seen count across all groups.
        /// </summary>
        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerCheckSenceSum][update]CorpseManager Not Found !! : return");
                return;
            }

            if (CorpseManager.checkSenceNumSum(TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }

    [via.attribute.DisplayName("app.Garnolor.Em9900ManagerCheckAppearNum")]
    public class Em9900ManagerCheckAppearNum : Em9900ManagerActionBase
    {
        [via.attribute.DataMember]
        [via.attribute.Description("調べるアクション")]
        private ActionType CheckAction;

        [via.attribute.Description("トリガーとなる数")]
        [via.attribute.DataMember]
        private uint TriggerNum;

        /// <summary>
        /// Counts appearances instead of sightings. A corpse counts as appeared when it turns
        /// visible while the camera view check is false, which comes before its sighting.
        /// </summary>
        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerCheckAppearNum][update]CorpseManager Not Found !! : return");
                return;
            }

            if (CorpseManager.checkAppearNum(CheckAction, TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }

    [via.attribute.DisplayName("app.Garnolor.Em9900ManagerCheckAppearSum")]
    public class Em9900ManagerCheckAppearSum : Em9900ManagerActionBase
    {
        [via.attribute.Description("トリガーとなる数")]
        [via.attribute.DataMember]
        private uint TriggerNum;

        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerCheckAppearSum][update]CorpseManager Not Found !! : return");
                return;
            }

            if (CorpseManager.checkAppearNumSum(TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }

    [via.attribute.DisplayName("app.Em9900.Em9900ManagerAppearAllCorpse")]
    public class Em9900ManagerAppearAllCorpse : Em9900ManagerActionBase
    {
        /// <summary>
        /// Shows and activates every corpse, then ends on its first update.
        /// </summary>
        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);
            if (CorpseManager == null)
            {
                via.debug.errorLine("[Em9900ManagerAppearAllCorpse][update]CorpseManager Not Found !! : return");
                return;
            }

            CorpseManager.appearAllCorpse();

            arg.notifyActionEnd();
        }
    }
}
