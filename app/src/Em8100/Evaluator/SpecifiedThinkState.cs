/*
 * Binds the common think-state evaluator to this enemy's ThinkState type, accepting either one
 * state or an array of states.
 */
using app.AI.CommonEvaluator;

namespace app.Em8100.Evaluator
{
    public class SpecifiedThinkState : app.AI.CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }
}
