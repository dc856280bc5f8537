/*
 * FSM action that, on start, finds the first ObjectiveControl on the target GameObject and adds or
 * removes its objective item according to SendMode. An empty target, or an object without that
 * component, makes it do nothing.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// 目標通知
    /// </summary>
    public class CallObjective : via.fsm.Action
    {
        public enum Mode
        {
            Disable,
            Enable,
        }

        [Description("GameObject"), DataMember]
        public GameObjectRef Target = new GameObjectRef();

        [Description("Mode"), DataMember]
        public Mode SendMode;

        /// <summary>
        /// Holds the names of the Mode values in declaration order, "Disable" then "Enable". It is
        /// excluded from data and hidden from the inspector.
        /// </summary>
        [IgnoreDataMember, Browsable(false)]
        public string[] Modes = Enum.GetNames(typeof(Mode));

        public override void start(ActionArg arg)
        {
            if (Target.IsEmpty)
            {
                return;
            }

            ObjectiveControl[] components = Target.Target.findComponents<ObjectiveControl>();
            if (components.Length < 1)
            {
                return;
            }

            switch (SendMode)
            {
                case Mode.Disable:
                    components[0].removeObjectiveItem();
                    break;
                case Mode.Enable:
                    components[0].addObjectiveItem();
                    break;
            }
        }
    }
}
