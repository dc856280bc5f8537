/*
 * Binds the shared SpecifiedThinkState evaluator to Em8900 think states and accepts one state or
 * an array.
 */
using via;

namespace app.Em8900.Evaluator
{
    public class SpecifiedThinkState : app.AI.CommonEvaluator.SpecifiedThinkState<app.Em8900.ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }
}
