using System.Collections.Generic;

namespace app.Em8000.Action
{
    /// <summary>
    /// Base for the Em8000 actions of the Em3000 body. Each action records, per motion tag, what
    /// the end of that tag's sequence means: the whole action is over, or the motion goes on to
    /// its next state.
    /// </summary>
    public abstract class Em8000ActionBase : app.Em3000.Action.Base
    {
        public enum SequenceEndType
        {
            /// <summary>The tag was not registered: its sequence end means nothing.</summary>
            None,
            ActionEnd,
            NextState,
        }

        /// <summary>
        /// Filled by registerProcess of the derived action.
        /// </summary>
        protected Dictionary<uint, SequenceEndType> DictTagSequenceEndType = new Dictionary<uint, SequenceEndType>();

        /// <summary>
        /// Clears the table, so the derived action registers its tags anew each time it registers.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            base.registerProcess(param);
            DictTagSequenceEndType.Clear();
        }

        protected SequenceEndType getSequenceEndType(uint tagHash)
        {
            SequenceEndType type;
            return DictTagSequenceEndType.TryGetValue(tagHash, out type) ? type : SequenceEndType.None;
        }

        /// <summary>
        /// A hit by a stretcher in this frame cancels the action.
        /// </summary>
        protected void checkCancelByStretcher()
        {
            if (MyAction != null && MyAction.Em8000ActionStatus != null && MyAction.Em8000ActionStatus.IsHittedStretcher)
            {
                isActionEnd = true;
            }
        }
    }
}
