/*
 * Binds the common SpecifiedThinkState evaluator to Em8520's ThinkState, taking a single state or
 * an array.
 */
using via;
using System.Runtime.CompilerServices;
using app.AI;

namespace app.Em8520.Evaluator
{
    public class SpecifiedThinkState : CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }
}
