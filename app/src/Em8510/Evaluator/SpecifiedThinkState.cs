/*
 * Binds the common SpecifiedThinkState evaluator to Em8510's ThinkState, taking a single state or
 * an array.
 */
using via;
using System.Runtime.CompilerServices;
using app.AI;

namespace app.Em8510.Evaluator
{
    public class SpecifiedThinkState : CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }
}
